using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>App-wide signals that are not bound: dispatched and listened to through these fields.</summary>
	public static class CocoSignals
	{
		/// <summary>Closes every story dialog on screen.</summary>
		public static readonly Signal CocoCloseAllStoryDialog = new Signal();

		/// <summary>Cupid went up a level.</summary>
		public static readonly Signal cupidLevelUpSignal = new Signal();
	}
}
