using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A tap on the screen.</summary>
	public class TapGestureSignal : Signal<TapGesture>
	{
	}
}
