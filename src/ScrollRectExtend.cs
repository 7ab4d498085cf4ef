/*
 * Extension that scrolls a grid's content panel vertically to a given element index. It turns the
 * index into a row, multiplies by the cell height plus spacing, and adds half the parent's height
 * to get the content's y position.
 */
using UnityEngine;
using UnityEngine.UI;
using TabTale;

public static class ScrollRectExtend
{
	public static void MoveToScrollElement(this ScrollRect scrollRect, RectTransform contentPanel, int index)
	{
		if (scrollRect == null) 
		{
			return; 
		}

		var gridLayoutGroup = scrollRect.GetComponentInChildren<GridLayoutGroup>();
		if (gridLayoutGroup == null) 
		{
			return; 
		}

		RectTransform rectTransform = contentPanel.transform.parent.GetComponent<RectTransform>();
		if (rectTransform == null)
		{
			return; 
		}

		var constraintCount = gridLayoutGroup.constraintCount;
		float distance = 0;
		if (constraintCount == 1)
		{
			index = index / constraintCount;
			distance = gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y;
		}
		else
		{
			// With 3 columns, index 6 gives row 6/3−1 = 1 and index 7 gives row 2, so exact
			// multiples move back one row.
			var isLine = (index % constraintCount == 0) ? -1 : 0;
			index = (index / constraintCount) + isLine;
			distance = gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y;
		}

        distance = (index - 1) * (distance);
		distance += rectTransform.GetHeight() * 0.5f;
        contentPanel.localPosition = new Vector2( contentPanel.localPosition.x, distance);
	}
}
