using UnityEngine;

namespace ZenmeNia
{
	/// <summary>A button that can pop (grow and shrink back) to draw the eye.</summary>
	public class TallenorUITweenScaleButton : CocoUINormalButton
	{
		const float PopScale = 1.2f;
		const float PopTime = 0.2f;

		public void PlayTweenScale()
		{
			LeanTween.cancel(gameObject);
			transform.localScale = m_OriginalScale;
			LeanTween.scale(gameObject, m_OriginalScale * PopScale, PopTime).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
			{
				LeanTween.scale(gameObject, m_OriginalScale, PopTime).setEase(LeanTweenType.easeInOutQuad);
			});
		}
	}
}
