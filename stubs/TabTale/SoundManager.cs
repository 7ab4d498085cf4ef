// Stand-in for the publisher SDK's SoundManager (TabTale): injected by the game, nothing of it is called.
namespace TabTale
{
    public class SoundManager
    {
    }
}
