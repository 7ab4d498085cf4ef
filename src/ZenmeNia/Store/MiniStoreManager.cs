using Game;

namespace ZenmeNia
{
	/// <summary>The mini store popup: the store of one product (MiniStoreID), set before it opens.</summary>
	public class MiniStoreManager : CocoGenericPopupBase
	{
		/// <summary>The product the mini store opens for.</summary>
		public static TallenorStoreID MiniStoreID = TallenorStoreID.None;
	}
}
