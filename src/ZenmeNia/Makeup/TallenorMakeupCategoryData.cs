namespace ZenmeNia
{
	/// <summary>A makeup category: its icon, its item button prefab, how its items are painted and into which head layer.</summary>
	public class TallenorMakeupCategoryData
	{
		public TallenorMakeupCategory Category;
		public string m_IconNormalPath;
		public string m_ItemPrefabsPath;
		/// <summary>Null for categories whose items are not painted (hair, accessories, colours).</summary>
		public TallenorMakeupCategoryPaintData PaintData;
		public TallenorMakeupPaintLayer PaintLayer;
	}
}
