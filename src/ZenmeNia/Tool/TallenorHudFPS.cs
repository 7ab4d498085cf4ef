using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Frames-per-second counter, measured over half-second spans. The HUD would be drawn in
	/// displayRect at startPos (a fraction of the screen), draggable when allowDrag; nothing is drawn.
	/// </summary>
	public class TallenorHudFPS : MonoBehaviour
	{
		public bool allowDrag;
		public Vector2 startPos;
		public Rect displayRect = new Rect(10, 10, 75, 50);

		const float Span = 0.5f;
		float m_Time;
		int m_Frames;

		/// <summary>The last measured rate.</summary>
		public float fps { get; private set; }

		void Update()
		{
			m_Time += Time.unscaledDeltaTime;
			m_Frames++;
			if (m_Time >= Span)
			{
				fps = m_Frames / m_Time;
				m_Time = 0;
				m_Frames = 0;
			}
		}
	}
}
