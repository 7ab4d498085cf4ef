using Game;

namespace ZenmeNia
{
	/// <summary>
	/// The lock of one item: its id, how it is locked, the store product that unlocks it (with every
	/// lock type), its price and the key its unlock is logged (and its video asked) under.
	/// </summary>
	public class TallenorLockableItemData
	{
		public string itemId;
		public CocoLockType lockType = CocoLockType.Non;
		public TallenorStoreID storeProductId = TallenorStoreID.None;
		public int price;
		public string flurryKey;
	}
}
