using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Items painted with the item's texture as pattern, through the category's mask, into canvas
	/// layer paintLayerId of the category's head layer texture.
	/// </summary>
	public class CocoMakeupCategoryPaintData_PaintTexture : TallenorMakeupCategoryPaintData
	{
		public string paintBrushPath;
		/// <summary>Empty: the whole canvas may be painted.</summary>
		public string paintMaskPath;
		public int paintLayerId;
		/// <summary>The brush size in canvas pixels when painting by swiping.</summary>
		public Vector2 BrushSize;
		public bool paintBlendColor;
		public bool faceToCameraWhenPaint;

		public CocoMakeupCategoryPaintData_PaintTexture()
		{
			paintType = TallenorMakeupPaintType.SwipeType;
		}
	}
}
