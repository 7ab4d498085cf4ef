using TabTale;

namespace ZenmeNia
{
	/// <summary>
	/// The store sub-module: binds the store control, the inventory and settings it reads, the
	/// lock state of dress items and the store signals.
	/// </summary>
	public class TallenorStoreModule : TallenorModuleBase
	{
		protected override void InitSignals()
		{
			base.InitSignals();
			Bind<CocoStoreUpdateStateSignal>();
			Bind<StoreClickSignal>();
			Bind<UpdateRvStatusSignal>();
			Bind<IAPPurchaseDoneSignal>();
		}

		protected override void CleanSignals()
		{
			Unbind<CocoStoreUpdateStateSignal>();
			Unbind<StoreClickSignal>();
			Unbind<UpdateRvStatusSignal>();
			Unbind<IAPPurchaseDoneSignal>();
			base.CleanSignals();
		}

		protected override void InitDatas()
		{
			base.InitDatas();
			Bind<InventoryStateModel>();
			Bind<SettingsStateModel>();
			Bind<CocoDressStateModel>();
			Bind<CocoStoreControl>();
		}

		protected override void CleanDatas()
		{
			Unbind<CocoStoreControl>();
			Unbind<CocoDressStateModel>();
			Unbind<SettingsStateModel>();
			Unbind<InventoryStateModel>();
			base.CleanDatas();
		}
	}
}
