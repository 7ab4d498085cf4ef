using TabTale;

namespace ZenmeNia
{
	/// <summary>
	/// The store sub-module: binds the store control, the product keys, the inventory and settings
	/// it reads, the lock state of items and the store signals.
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
			BindType<ICocoStoreConfigData, CocoStoreConfigData>();
			Bind<CocoStoreControl>();
		}

		protected override void CleanDatas()
		{
			Unbind<CocoStoreControl>();
			Unbind<ICocoStoreConfigData>();
			Unbind<CocoDressStateModel>();
			Unbind<SettingsStateModel>();
			Unbind<InventoryStateModel>();
			base.CleanDatas();
		}
	}
}
