using Game;
using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>A dress category's button was clicked (the button).</summary>
	public class CocoDressupCategoryBtnClickSignal : Signal<CocoDressupCategoryButton>
	{
	}
}
