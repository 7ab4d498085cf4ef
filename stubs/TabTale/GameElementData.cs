// Stand-in for the publisher SDK's GameElementData (TabTale): the reward a rewarded video was for (nothing of it is read).
namespace TabTale
{
    public class GameElementData
    {
    }
}
