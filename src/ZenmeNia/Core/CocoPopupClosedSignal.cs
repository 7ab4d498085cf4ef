using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>Dispatched with the popup's name when a popup has closed.</summary>
	public class CocoPopupClosedSignal : Signal<string>
	{
	}
}
