using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>Dispatched by CocoMainController when a scene is loaded and its transition is over.</summary>
	public class CocoSceneLoadingFinishSignal : Signal
	{
	}
}
