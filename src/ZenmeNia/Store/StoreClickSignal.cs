using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A store product was asked for (its store id's name), or the store was closed ("Close").</summary>
	public class StoreClickSignal : Signal<string>
	{
	}
}
