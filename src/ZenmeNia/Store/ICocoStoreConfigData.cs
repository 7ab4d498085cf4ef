using Game;

namespace ZenmeNia
{
	/// <summary>The store's products: the key (product and inventory id) of each store id.</summary>
	public interface ICocoStoreConfigData
	{
		string GetStoreKey(TallenorStoreID storeID);
	}
}
