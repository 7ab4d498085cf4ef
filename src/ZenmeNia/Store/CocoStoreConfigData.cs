using Game;

namespace ZenmeNia
{
	/// <summary>The store's products keyed by the store id's name (None has no key).</summary>
	public class CocoStoreConfigData : ICocoStoreConfigData
	{
		public string GetStoreKey(TallenorStoreID storeID)
		{
			return storeID == TallenorStoreID.None ? null : storeID.ToString();
		}
	}
}
