namespace ZenmeNia
{
	/// <summary>How a category's item goes on: at once (Direct) or painted by swiping over the face (SwipeType).</summary>
	public enum TallenorMakeupPaintType
	{
		Direct,
		SwipeType
	}
}
