using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A drag on the screen.</summary>
	public class DragGestureSignal : Signal<DragGesture>
	{
	}
}
