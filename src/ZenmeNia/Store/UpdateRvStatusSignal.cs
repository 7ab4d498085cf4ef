using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>What rewarded videos unlocked (or can unlock) changed.</summary>
	public class UpdateRvStatusSignal : Signal
	{
	}
}
