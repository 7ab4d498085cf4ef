using UnityEngine;

namespace ZenmeNia
{
	/// <summary>What a brush paints: a texture spread over each stamp (BrushArea) or over the whole canvas (CanvasArea).</summary>
	public class CocoMakeupPattern
	{
		public enum FillMode
		{
			BrushArea,
			CanvasArea
		}

		readonly Color[] m_Pixels;
		readonly int m_Width;
		readonly int m_Height;

		public FillMode Mode { get; private set; }

		public CocoMakeupPattern(Texture2D texture, FillMode mode)
		{
			m_Pixels = CocoMakeupPaintKit.ReadPixels(texture, out m_Width, out m_Height);
			Mode = mode;
		}

		/// <summary>The colour at (u, v) of the area the pattern spreads over (white without a texture).</summary>
		public Color ColorAt(float u, float v)
		{
			return m_Pixels == null ? Color.white : CocoMakeupPaintKit.Sample(m_Pixels, m_Width, m_Height, u, v);
		}
	}
}
