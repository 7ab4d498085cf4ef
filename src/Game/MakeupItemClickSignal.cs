using strange.extensions.signal.impl;

namespace Game
{
    /// <summary>A makeup item was chosen (it is painted or put on by the makeup control).</summary>
    public class MakeupItemClickSignal : Signal<MakeupItemButton> { }
}
