using strange.extensions.signal.impl;

namespace Game
{
    /// <summary>Clear the makeup of one face area.</summary>
    public class MakeupCleanItemSignal : Signal<MakeupClearTag> { }
}
