using Game;

namespace ZenmeNia
{
	/// <summary>Products every mini store offers beside its own.</summary>
	public static class MiniStoreIDEnum
	{
		/// <summary>The sale product: the full version, offered in every mini store.</summary>
		public const TallenorStoreID SaleMiniStore = TallenorStoreID.FullVersion;
	}
}
