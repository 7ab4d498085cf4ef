// Stand-in for the publisher SDK's ISocialService (TabTale): Game Center / Google Play sign-in, leaderboards and achievements.
using System;

namespace TabTale
{
    public interface ISocialService
    {
        /// <summary>Raised after Init with whether the player is signed in.</summary>
        event Action<bool> onAuthenticateEvent;
        void Init();
        bool IsAuthenticated { get; }
        void ShowLeaderboard();
        void ShowAchievements();
        void SetPlayerScore(string leaderboardId, long score);
        void ReportProgress(string achievementId, double progress);
    }
}
