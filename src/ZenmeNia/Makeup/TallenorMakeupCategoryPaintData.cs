namespace ZenmeNia
{
	/// <summary>How a makeup category's items are applied; the kinds derive from it.</summary>
	public abstract class TallenorMakeupCategoryPaintData
	{
		public TallenorMakeupPaintType paintType;
	}
}
