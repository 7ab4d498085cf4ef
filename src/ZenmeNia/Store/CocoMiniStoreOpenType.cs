namespace ZenmeNia
{
	/// <summary>Why a mini store was opened.</summary>
	public enum CocoMiniStoreOpenType
	{
		/// <summary>A locked item was clicked.</summary>
		ItemClickMiniStore = 0,
	}
}
