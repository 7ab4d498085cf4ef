namespace ZenmeNia
{
	/// <summary>Items that replace the main texture of one of the role's body renderers with the item's texture.</summary>
	public class TallenorMakeupCategoryPaintData_ChangeTexture : TallenorMakeupCategoryPaintData
	{
		public CocoRoleRendererID rendererId = CocoRoleRendererID.Head;

		public TallenorMakeupCategoryPaintData_ChangeTexture()
		{
			paintType = TallenorMakeupPaintType.Direct;
		}
	}
}
