using Framework.Base;
using UnityEngine.UI;

public static class CCGridExtensions
{
	/// <summary>Lays the grid out as the info says.</summary>
	public static void SetInfo(this GridLayoutGroup grid, GridInfo info)
	{
		if (grid == null || info == null)
			return;
		if (info.padding != null)
			grid.padding = info.padding;
		grid.cellSize = info.cellSize;
		grid.spacing = info.spacing;
	}
}
