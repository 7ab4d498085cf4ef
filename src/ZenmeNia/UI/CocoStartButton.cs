/*
 * Pulses the button between m_OriginalScale and 1.1 times it, 0.8 seconds each way, until
 * StopPingpong cancels the tween and restores m_OriginalScale.
 */
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>The start button: it pulses (PlayPingpong) until pressed (StopPingpong).</summary>
	public class CocoStartButton : CocoUINormalButton
	{
		const float PulseScale = 1.1f;
		const float PulseTime = 0.8f;

		protected virtual void PlayPingpong()
		{
			LeanTween.cancel(gameObject);
			LeanTween.scale(gameObject, m_OriginalScale * PulseScale, PulseTime).setLoopPingPong();
		}

		protected virtual void StopPingpong()
		{
			LeanTween.cancel(gameObject);
			transform.localScale = m_OriginalScale;
		}
	}
}
