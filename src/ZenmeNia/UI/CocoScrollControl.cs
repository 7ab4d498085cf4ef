using UnityEngine;
using UnityEngine.UI;

namespace ZenmeNia
{
	/// <summary>
	/// A scroll list: a ScrollRect whose content holds a GridLayoutGroup of items. InitSize sizes the
	/// content to the items so the list scrolls over all of them.
	/// </summary>
	public class CocoScrollControl : MonoBehaviour
	{
		[SerializeField]
		ScrollRect m_ScrollRect;

		[SerializeField]
		GridLayoutGroup m_GridGroup;

		public ScrollRect ScrollRect
		{
			get
			{
				if (m_ScrollRect == null)
					m_ScrollRect = GetComponentInChildren<ScrollRect>(true);
				return m_ScrollRect;
			}
		}

		public GridLayoutGroup GridGroup
		{
			get
			{
				if (m_GridGroup == null)
					m_GridGroup = GetComponentInChildren<GridLayoutGroup>(true);
				return m_GridGroup;
			}
		}

		/// <summary>Destroys every item.</summary>
		public void Clear()
		{
			GridGroup.transform.RemoveAllChildren();
		}

		public void SetGridEnable(bool enable)
		{
			GridGroup.enabled = enable;
		}

		/// <summary>Sizes the content (the grid) to hold its active items, laid out in the scroll's direction.</summary>
		public void InitSize()
		{
			GridLayoutGroup grid = GridGroup;
			RectTransform content = grid.GetComponent<RectTransform>();
			int count = 0;
			foreach (Transform child in grid.transform)
			{
				if (child.gameObject.activeSelf)
					count++;
			}
			bool vertical = ScrollRect == null || ScrollRect.vertical;
			RectTransform view = ScrollRect != null && ScrollRect.viewport != null ? ScrollRect.viewport : (RectTransform)content.parent;
			Vector2 cell = grid.cellSize + grid.spacing;
			if (vertical)
			{
				int columns = view != null && cell.x > 0 ? Mathf.Max(1, (int)((view.rect.width - grid.padding.horizontal + grid.spacing.x) / cell.x)) : 1;
				int rows = (count + columns - 1) / columns;
				content.SetHeight(grid.padding.vertical + rows * cell.y - (rows > 0 ? grid.spacing.y : 0));
			}
			else
			{
				int rows = view != null && cell.y > 0 ? Mathf.Max(1, (int)((view.rect.height - grid.padding.vertical + grid.spacing.y) / cell.y)) : 1;
				int columns = (count + rows - 1) / rows;
				content.SetWidth(grid.padding.horizontal + columns * cell.x - (columns > 0 ? grid.spacing.x : 0));
			}
		}

		/// <summary>Lays the items out again at once, with the list back at its start.</summary>
		public void UpdateGridNoAnction()
		{
			InitSize();
			if (ScrollRect != null)
				ScrollRect.normalizedPosition = new Vector2(0, 1);
		}
	}
}
