using UnityEngine;

namespace ZenmeNia
{
	/// <summary>Where on the canvas paint may go: the mask texture's brightness times its alpha (no texture: everywhere).</summary>
	public class CocoMakeupMask
	{
		readonly Color[] m_Pixels;
		readonly int m_Width;
		readonly int m_Height;

		public CocoMakeupMask(Texture2D texture)
		{
			m_Pixels = CocoMakeupPaintKit.ReadPixels(texture, out m_Width, out m_Height);
		}

		/// <summary>How much paint passes at (u, v) of the canvas, 0 to 1.</summary>
		public float Alpha(float u, float v)
		{
			if (m_Pixels == null)
			{
				return 1f;
			}
			Color c = CocoMakeupPaintKit.Sample(m_Pixels, m_Width, m_Height, u, v);
			return c.a * (0.299f * c.r + 0.587f * c.g + 0.114f * c.b);
		}
	}
}
