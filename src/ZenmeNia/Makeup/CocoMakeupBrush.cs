using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A brush: the shape of one stamp (its texture's alpha; no texture is a full square), its size in
	/// canvas pixels, and the largest gap between stamps along a stroke.
	/// </summary>
	public class CocoMakeupBrush
	{
		readonly Color[] m_Pixels;
		readonly int m_Width;
		readonly int m_Height;

		public Vector2 Size { get; set; }

		/// <summary>Stamps along a stroke are at most this far apart (zero: only where painted).</summary>
		public Vector2 PointMaxSpacing { get; set; }

		public CocoMakeupBrush(Texture2D texture)
		{
			m_Pixels = CocoMakeupPaintKit.ReadPixels(texture, out m_Width, out m_Height);
			Size = m_Pixels != null ? new Vector2(m_Width, m_Height) : new Vector2(32f, 32f);
		}

		public void SetSize(float size)
		{
			Size = new Vector2(size, size);
		}

		/// <summary>The brush's strength at (u, v) of its area.</summary>
		public float Alpha(float u, float v)
		{
			return m_Pixels == null ? 1f : CocoMakeupPaintKit.Sample(m_Pixels, m_Width, m_Height, u, v).a;
		}
	}
}
