using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Rewarded videos over the ads stand-in. A lock control asks for a video; when one is watched
	/// to the end, its OnRvReleased runs. The stand-in never has a video ready.
	/// </summary>
	public class CocoAdsControl
	{
		/// <summary>True when a rewarded video can be shown now.</summary>
		public bool RVReady
		{
			get { return false; }
		}

		/// <summary>True while a requested video is on its way or playing.</summary>
		public bool IsRVRequesting { get; private set; }

		/// <summary>Asks for a rewarded video for the control; with none ready, nothing is released.</summary>
		public void RequesetRV(ICocoLockableStateControl control)
		{
			if (!RVReady)
			{
				Debug.Log("CocoAdsControl: no rewarded video ready for [" + control.GetRVKey() + "]");
				return;
			}
		}
	}
}
