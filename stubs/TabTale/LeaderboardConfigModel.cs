// Stand-in for the publisher SDK's LeaderboardConfigModel (TabTale): with no store configuration, a leaderboard's id is its name.
namespace TabTale
{
    public class LeaderboardConfigModel
    {
        public string GetLeaderboardId(string leaderboardName) { return leaderboardName; }
    }
}
