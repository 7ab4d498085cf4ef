using Game;

namespace ZenmeNia
{
	/// <summary>The button that buys the removal of ads (the NoAds product unless set otherwise).</summary>
	public class CocoNoadsButton : CocoStoreItemButton
	{
		public CocoNoadsButton()
		{
			m_StoreID = TallenorStoreID.NoAds;
		}
	}
}
