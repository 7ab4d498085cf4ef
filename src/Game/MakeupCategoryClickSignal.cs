using strange.extensions.signal.impl;

namespace Game
{
    /// <summary>A makeup category tab was chosen.</summary>
    public class MakeupCategoryClickSignal : Signal<MakeupCategoryButton> { }
}
