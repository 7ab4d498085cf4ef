namespace ZenmeNia
{
	/// <summary>What keeps an item locked: nothing, a rewarded video, a purchase, or the player's level.</summary>
	public enum CocoLockType
	{
		Non = 0,
		RV,
		IAP,
		Level,
	}
}
