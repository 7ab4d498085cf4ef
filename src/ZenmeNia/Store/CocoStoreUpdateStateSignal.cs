using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>What is bought changed.</summary>
	public class CocoStoreUpdateStateSignal : Signal
	{
	}
}
