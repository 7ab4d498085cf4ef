using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A button was clicked (the button).</summary>
	public class CocoUIButtonClickSignal : Signal<CocoUINormalButton>
	{
	}
}
