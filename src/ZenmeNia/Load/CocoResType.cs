namespace ZenmeNia
{
	/// <summary>Where a [CocoRes] prefab is loaded from: Non is the plain Resources folder.</summary>
	public enum CocoResType
	{
		Non = 0,
	}
}
