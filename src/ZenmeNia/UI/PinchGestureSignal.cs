using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A pinch on the screen.</summary>
	public class PinchGestureSignal : Signal<PinchGesture>
	{
	}
}
