/*
 * Passes the injected path to the asset control; for an empty path, the control reads the default
 * configuration.
 */
using strange.extensions.command.impl;

namespace ZenmeNia
{
	/// <summary>Run by TallenorAssetLoadConfigHolderSignal: reads the asset configuration.</summary>
	public class TallenorAssetLoadConfigHolderCommand : Command
	{
		[Inject]
		public string configPath { get; set; }

		[Inject]
		public CocoAssetControl assetControl { get; set; }

		public override void Execute()
		{
			assetControl.LoadConfigHolder(configPath);
		}
	}
}
