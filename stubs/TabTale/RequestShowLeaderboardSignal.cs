// Stand-in for the publisher SDK's RequestShowLeaderboardSignal (TabTale): a request to show the leaderboard.
using strange.extensions.signal.impl;

namespace TabTale
{
    public class RequestShowLeaderboardSignal : Signal
    {
    }
}
