using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A button was clicked, or something acts as if one was (the button's id and key).</summary>
	public class CocoUIButtonTriggerClickSignal : Signal<CocoUIButtonIDProperty>
	{
	}
}
