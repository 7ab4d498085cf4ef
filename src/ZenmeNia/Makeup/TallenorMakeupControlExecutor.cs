using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Applies items of one makeup category the way its paint data says: a texture-paint category has
	/// the item's texture painted, through the category's mask, into its own canvas layer (replacing
	/// the category's earlier item); a change-texture category has a body renderer's texture replaced.
	/// </summary>
	public class TallenorMakeupControlExecutor
	{
		readonly TallenorMakeupControl m_Control;
		readonly TallenorMakeupCategoryData m_CategoryData;
		TallenorMakeupItemData m_ItemData;

		public TallenorMakeupControlExecutor(TallenorMakeupControl control, TallenorMakeupCategoryData categoryData)
		{
			m_Control = control;
			m_CategoryData = categoryData;
		}

		public void OnCategoryItemChanged(TallenorMakeupItemData item)
		{
			m_ItemData = item;
		}

		/// <summary>Puts the current item on at once. An item of another category than the executor's is left alone.</summary>
		public void PaintDirectly()
		{
			if (m_ItemData == null || m_CategoryData == null || m_ItemData.Category != m_CategoryData.Category)
			{
				Debug.LogWarning("TallenorMakeupControlExecutor: no painting for item " + (m_ItemData != null ? m_ItemData.ID : "null"));
				return;
			}
			CocoMakeupCategoryPaintData_PaintTexture paint = m_CategoryData.PaintData as CocoMakeupCategoryPaintData_PaintTexture;
			TallenorMakeupCategoryPaintData_ChangeTexture change = m_CategoryData.PaintData as TallenorMakeupCategoryPaintData_ChangeTexture;
			if (paint != null)
			{
				CocoMakeupPaintKit kit = m_Control.GetPaintKit(m_CategoryData.PaintLayer);
				if (kit == null)
				{
					return;
				}
				kit.SetCurrentCanvasLayer(paint.paintLayerId);
				kit.ResetCurrentLayer();
				kit.IsEraseMode = false;
				kit.CurrentPaintMask = new CocoMakeupMask(string.IsNullOrEmpty(paint.paintMaskPath) ? null : Resources.Load<Texture2D>(paint.paintMaskPath));
				kit.CurrentPattern = new CocoMakeupPattern(Resources.Load<Texture2D>(m_ItemData.m_TexturePath), CocoMakeupPattern.FillMode.CanvasArea);
				kit.CurrentBrush = new CocoMakeupBrush(null);
				kit.CurrentBrush.Size = new Vector2(kit.Texture.width, kit.Texture.height);
				kit.Paint(new Vector2(0.5f, 0.5f));
				kit.PaintEnd();
			}
			else if (change != null && m_Control.Body != null)
			{
				m_Control.Body.GetRenderer(change.rendererId).material.mainTexture = Resources.Load<Texture>(m_ItemData.m_TexturePath);
			}
		}
	}
}
