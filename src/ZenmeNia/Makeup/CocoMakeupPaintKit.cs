using System.Collections.Generic;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Paints into one texture property of a material. The kit puts its own canvas texture there: a
	/// base (the texture found there, or a plain fill) under numbered canvas layers, drawn in order.
	/// Paint stamps the current brush at a canvas point into the current layer, coloured by the
	/// pattern and let through by the mask; in erase mode it takes paint off the layer instead.
	/// Points are uv (0..1 of the canvas); brush sizes are canvas pixels.
	/// </summary>
	public class CocoMakeupPaintKit
	{
		static readonly Color Clear = new Color(0f, 0f, 0f, 0f);

		Material m_Material;
		readonly string m_Property;
		readonly Texture m_OriginalTexture;
		readonly Texture2D m_Canvas;
		readonly int m_Width;
		readonly int m_Height;
		readonly Color[] m_Base;
		readonly Color[] m_Composite;
		readonly SortedDictionary<int, Color[]> m_Layers = new SortedDictionary<int, Color[]>();
		int m_CurrentLayer;
		Vector2? m_LastPoint;
		int m_DirtyXMin, m_DirtyYMin, m_DirtyXMax, m_DirtyYMax;

		public CocoMakeupBrush CurrentBrush { get; set; }
		public CocoMakeupPattern CurrentPattern { get; set; }
		public CocoMakeupMask CurrentPaintMask { get; set; }
		public bool IsEraseMode { get; set; }

		/// <summary>A width x height canvas whose base is filled with the colour.</summary>
		public CocoMakeupPaintKit(Material material, string property, int width, int height, Color fill)
			: this(material, property, width, height, null, fill)
		{
		}

		/// <summary>A canvas whose base is a copy of the texture now on the property (512 x 512 clear white if none).</summary>
		public CocoMakeupPaintKit(Material material, string property)
			: this(material, property, 0, 0, material.GetTexture(property) as Texture2D, new Color(1f, 1f, 1f, 0f))
		{
		}

		/// <summary>A kit on the main texture of the object's renderer.</summary>
		public CocoMakeupPaintKit(GameObject target)
			: this(target.GetComponent<Renderer>().material, "_MainTex")
		{
		}

		CocoMakeupPaintKit(Material material, string property, int width, int height, Texture2D source, Color fill)
		{
			m_Material = material;
			m_Property = property;
			m_OriginalTexture = material.GetTexture(property);
			m_Width = source != null ? source.width : (width > 0 ? width : 512);
			m_Height = source != null ? source.height : (height > 0 ? height : 512);
			m_Base = new Color[m_Width * m_Height];
			m_Composite = new Color[m_Base.Length];
			m_Canvas = new Texture2D(m_Width, m_Height, TextureFormat.ARGB32, false);
			m_Canvas.name = property + "_canvas";
			SetBase(source, fill);
			ComposeAll();
			material.SetTexture(property, m_Canvas);
		}

		/// <summary>The canvas texture the kit paints.</summary>
		public Texture2D Texture { get { return m_Canvas; } }

		public void SetCurrentCanvasLayer(int layerId)
		{
			m_CurrentLayer = layerId;
		}

		/// <summary>Stamps the brush at the uv point, and along the way from the stroke's last point as its spacing asks.</summary>
		public void Paint(Vector2 uv)
		{
			if (CurrentBrush == null || CurrentBrush.Size.x <= 0f || CurrentBrush.Size.y <= 0f)
			{
				return;
			}
			Vector2 point = new Vector2(uv.x * m_Width, uv.y * m_Height);
			m_DirtyXMin = m_Width;
			m_DirtyYMin = m_Height;
			m_DirtyXMax = m_DirtyYMax = 0;
			Vector2 spacing = CurrentBrush.PointMaxSpacing;
			if (m_LastPoint.HasValue && spacing.x > 0f && spacing.y > 0f)
			{
				Vector2 delta = point - m_LastPoint.Value;
				int steps = Mathf.CeilToInt(Mathf.Max(Mathf.Abs(delta.x) / spacing.x, Mathf.Abs(delta.y) / spacing.y));
				for (int i = 1; i < steps; i++)
				{
					Stamp(m_LastPoint.Value + delta * ((float)i / steps));
				}
			}
			Stamp(point);
			m_LastPoint = point;
			Compose(m_DirtyXMin, m_DirtyYMin, m_DirtyXMax, m_DirtyYMax);
		}

		/// <summary>Ends the stroke: the next Paint starts a new one.</summary>
		public void PaintEnd()
		{
			m_LastPoint = null;
		}

		/// <summary>Takes all paint off the current layer.</summary>
		public void ResetCurrentLayer()
		{
			m_Layers.Remove(m_CurrentLayer);
			m_LastPoint = null;
			ComposeAll();
		}

		/// <summary>Takes all paint off every layer and leaves erase mode: the canvas shows its base again.</summary>
		public void Reset()
		{
			m_Layers.Clear();
			m_LastPoint = null;
			IsEraseMode = false;
			ComposeAll();
		}

		/// <summary>Makes the texture the canvas's new base, clears the layers, and puts the canvas on the material.</summary>
		public void ResetTexture(Material material, Texture texture)
		{
			m_Material = material;
			SetBase(texture as Texture2D, new Color(1f, 1f, 1f, 0f));
			m_Layers.Clear();
			m_LastPoint = null;
			ComposeAll();
			material.SetTexture(m_Property, m_Canvas);
		}

		/// <summary>Clears the layers and gives the material back the texture it had before the kit.</summary>
		public void CleanTexture()
		{
			m_Layers.Clear();
			m_LastPoint = null;
			ComposeAll();
			m_Material.SetTexture(m_Property, m_OriginalTexture);
		}

		void SetBase(Texture2D source, Color fill)
		{
			int width, height;
			Color[] pixels = ReadPixels(source, out width, out height);
			for (int y = 0; y < m_Height; y++)
			{
				for (int x = 0; x < m_Width; x++)
				{
					m_Base[y * m_Width + x] = pixels == null ? fill
						: Sample(pixels, width, height, (x + 0.5f) / m_Width, (y + 0.5f) / m_Height);
				}
			}
		}

		void Stamp(Vector2 center)
		{
			Vector2 size = CurrentBrush.Size;
			float left = center.x - size.x * 0.5f;
			float bottom = center.y - size.y * 0.5f;
			int x0 = Mathf.Max(0, Mathf.FloorToInt(left)), x1 = Mathf.Min(m_Width, Mathf.CeilToInt(left + size.x));
			int y0 = Mathf.Max(0, Mathf.FloorToInt(bottom)), y1 = Mathf.Min(m_Height, Mathf.CeilToInt(bottom + size.y));
			if (x0 >= x1 || y0 >= y1)
			{
				return;
			}
			Color[] layer;
			if (!m_Layers.TryGetValue(m_CurrentLayer, out layer))
			{
				layer = new Color[m_Width * m_Height];
				m_Layers[m_CurrentLayer] = layer;
			}
			for (int y = y0; y < y1; y++)
			{
				float v = (y + 0.5f - bottom) / size.y;
				float cv = (y + 0.5f) / m_Height;
				for (int x = x0; x < x1; x++)
				{
					float u = (x + 0.5f - left) / size.x;
					float cu = (x + 0.5f) / m_Width;
					if (u < 0f || u > 1f || v < 0f || v > 1f)
					{
						continue;
					}
					float strength = CurrentBrush.Alpha(u, v) * (CurrentPaintMask == null ? 1f : CurrentPaintMask.Alpha(cu, cv));
					if (strength <= 0f)
					{
						continue;
					}
					int i = y * m_Width + x;
					if (IsEraseMode)
					{
						layer[i].a *= 1f - strength;
						continue;
					}
					Color color = CurrentPattern == null ? Color.white
						: CurrentPattern.Mode == CocoMakeupPattern.FillMode.BrushArea ? CurrentPattern.ColorAt(u, v) : CurrentPattern.ColorAt(cu, cv);
					color.a *= strength;
					layer[i] = Over(color, layer[i]);
				}
			}
			m_DirtyXMin = Mathf.Min(m_DirtyXMin, x0);
			m_DirtyYMin = Mathf.Min(m_DirtyYMin, y0);
			m_DirtyXMax = Mathf.Max(m_DirtyXMax, x1);
			m_DirtyYMax = Mathf.Max(m_DirtyYMax, y1);
		}

		void ComposeAll()
		{
			Compose(0, 0, m_Width, m_Height);
		}

		void Compose(int xMin, int yMin, int xMax, int yMax)
		{
			for (int y = yMin; y < yMax; y++)
			{
				for (int x = xMin; x < xMax; x++)
				{
					int i = y * m_Width + x;
					Color color = m_Base[i];
					foreach (Color[] layer in m_Layers.Values)
					{
						color = Over(layer[i], color);
					}
					m_Composite[i] = color;
				}
			}
			m_Canvas.SetPixels(m_Composite);
			m_Canvas.Apply();
		}

		/// <summary>Source over destination, straight alpha.</summary>
		static Color Over(Color src, Color dst)
		{
			if (src.a <= 0f)
			{
				return dst;
			}
			float a = src.a + dst.a * (1f - src.a);
			float k = dst.a * (1f - src.a);
			return new Color((src.r * src.a + dst.r * k) / a, (src.g * src.a + dst.g * k) / a, (src.b * src.a + dst.b * k) / a, a);
		}

		/// <summary>The texture's pixels (bottom row first) and size, or null without a texture.</summary>
		public static Color[] ReadPixels(Texture2D texture, out int width, out int height)
		{
			width = texture != null ? texture.width : 0;
			height = texture != null ? texture.height : 0;
			return texture != null && width > 0 && height > 0 ? texture.GetPixels() : null;
		}

		/// <summary>The nearest pixel at (u, v), both clamped to 0..1.</summary>
		public static Color Sample(Color[] pixels, int width, int height, float u, float v)
		{
			int x = Mathf.Clamp((int)(u * width), 0, width - 1);
			int y = Mathf.Clamp((int)(v * height), 0, height - 1);
			return pixels[y * width + x];
		}
	}
}
