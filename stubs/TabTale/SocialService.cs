// Stand-in for the publisher SDK's social service (TabTale): nobody is signed in; scores and progress are logged and kept.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TabTale
{
    public class SocialService : ISocialService
    {
        public event Action<bool> onAuthenticateEvent;

        /// <summary>Always false: the stand-in signs nobody in.</summary>
        public bool IsAuthenticated { get { return false; } }

        /// <summary>The last score reported per leaderboard id, and the last progress per achievement id.</summary>
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();

        public void Init()
        {
            Debug.Log("SocialService: sign-in not available (stand-in), nobody signed in");
            onAuthenticateEvent?.Invoke(false);
        }

        public void ShowLeaderboard() { Debug.Log("SocialService: ShowLeaderboard, not signed in"); }
        public void ShowAchievements() { Debug.Log("SocialService: ShowAchievements, not signed in"); }

        public void SetPlayerScore(string leaderboardId, long score)
        {
            Scores[leaderboardId ?? ""] = score;
            Debug.Log("SocialService: SetPlayerScore " + leaderboardId + " = " + score);
        }

        public void ReportProgress(string achievementId, double progress)
        {
            Progress[achievementId ?? ""] = progress;
            Debug.Log("SocialService: ReportProgress " + achievementId + " = " + progress);
        }
    }
}
