using strange.extensions.signal.impl;

namespace Game
{
    /// <summary>A dress-up category tab was chosen.</summary>
    public class CocoDressupCategoryBtnClickSignal : Signal<CocoDressupCategoryButton> { }
}
