// Stand-in for the publisher SDK's rewarded-video ads (TabTale.Plugins.Ads): no video is ever ready unless a test's own call makes one ready.
using System;
using UnityEngine;

namespace TabTale.Plugins.Ads
{
    public static class RewardedAds
    {
        static bool ready, watched;

        public static bool IsReady { get { return ready; } }

        /// <summary>Asks for a video: none comes (logged).</summary>
        public static void Request() { Debug.Log("RewardedAds: video requested, none available (stand-in)"); }

        /// <summary>Shows the ready video, then onResult(watched); false, and no call, when none is ready.</summary>
        public static bool Show(Action<bool> onResult)
        {
            if (!ready)
            {
                Debug.Log("RewardedAds: no video ready");
                return false;
            }
            ready = false;
            onResult?.Invoke(watched);
            return true;
        }

        /// <summary>For a test's own call only: whether one video is ready; showing it reports watchedResult.</summary>
        public static void SetReadyForTest(bool isReady, bool watchedResult = true)
        {
            ready = isReady;
            watched = watchedResult;
        }
    }
}
