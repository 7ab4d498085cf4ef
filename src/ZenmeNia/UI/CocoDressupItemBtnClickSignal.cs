using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A dress item's button was clicked and its item put on the current role (the button).</summary>
	public class CocoDressupItemBtnClickSignal : Signal<CocoDressupItemButton>
	{
	}
}
