namespace ZenmeNia
{
	/// <summary>The direction a drag goes in.</summary>
	public enum CocoDragMoveType
	{
		None,
		Horizontal,
		Vertical,
	}
}
