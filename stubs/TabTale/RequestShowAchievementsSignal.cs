// Stand-in for the publisher SDK's RequestShowAchievementsSignal (TabTale): a request to show the achievements.
using strange.extensions.signal.impl;

namespace TabTale
{
    public class RequestShowAchievementsSignal : Signal
    {
    }
}
