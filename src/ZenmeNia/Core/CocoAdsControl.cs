using TabTale;
using TabTale.Plugins.Ads;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Rewarded videos over the ads service. A lock control asks for a video; when one is watched
	/// to the end its OnRvReleased runs. Every result is told through RewardedAdResultSignal and
	/// UpdateRvStatusSignal. (The ads stand-in never has a video ready.)
	/// </summary>
	public class CocoAdsControl
	{
		/// <summary>True when a rewarded video can be shown now.</summary>
		public bool RVReady
		{
			get { return RewardedAds.IsReady; }
		}

		/// <summary>True while a requested video is playing.</summary>
		public bool IsRVRequesting { get; private set; }

		/// <summary>Shows a rewarded video for the control; with none ready, one is asked for and nothing is released.</summary>
		public void RequesetRV(ICocoLockableStateControl control)
		{
			if (IsRVRequesting)
				return;
			IsRVRequesting = true;
			bool shown = RewardedAds.Show(watched =>
			{
				IsRVRequesting = false;
				Debug.Log("CocoAdsControl: rewarded video for [" + control.GetRVKey() + "] " + (watched ? "watched" : "not watched"));
				if (watched)
					control.OnRvReleased();
				Dispatch(watched);
			});
			if (!shown)
			{
				IsRVRequesting = false;
				RewardedAds.Request();
				Dispatch(false);
			}
		}

		static void Dispatch(bool watched)
		{
			if (CocoRoot.injectionBinder == null)
				return;
			RewardedAdResultSignal resultSignal = CocoRoot.GetInstance<RewardedAdResultSignal>();
			if (resultSignal != null)
				resultSignal.Dispatch(watched, null);
			UpdateRvStatusSignal statusSignal = CocoRoot.GetInstance<UpdateRvStatusSignal>();
			if (statusSignal != null)
				statusSignal.Dispatch();
		}
	}
}
