using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>Asks for the asset configuration to be read from the given Resources path (empty: the default one).</summary>
	public class TallenorAssetLoadConfigHolderSignal : Signal<string>
	{
	}
}
