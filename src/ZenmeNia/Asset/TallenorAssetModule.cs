namespace ZenmeNia
{
	/// <summary>The sub-module for assets and roles: the asset control, the role control and the signal that reads the configuration.</summary>
	public class TallenorAssetModule : TallenorModuleBase
	{
		protected override void InitSignals()
		{
			base.InitSignals();
			BindCommand<TallenorAssetLoadConfigHolderSignal, TallenorAssetLoadConfigHolderCommand>();
		}

		protected override void CleanSignals()
		{
			UnbindCommand<TallenorAssetLoadConfigHolderSignal>();
			Unbind<TallenorAssetLoadConfigHolderSignal>();
			base.CleanSignals();
		}

		protected override void InitDatas()
		{
			base.InitDatas();
			Bind<CocoAssetControl>();
			Bind<CocoRoleControl>();
		}

		protected override void CleanDatas()
		{
			Unbind<CocoRoleControl>();
			Unbind<CocoAssetControl>();
			base.CleanDatas();
		}
	}
}
