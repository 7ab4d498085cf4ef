// Stand-in for the publisher SDK's NetworkCheck (TabTale): injected by the game, nothing of it is called.
namespace TabTale
{
    public class NetworkCheck
    {
    }
}
