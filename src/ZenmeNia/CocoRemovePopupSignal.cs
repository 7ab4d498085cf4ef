using strange.extensions.signal.impl;
using Game.UI.Popup;

namespace ZenmeNia
{
    /// <summary>
    /// Parameterless StrangeIoC signal; listeners receive no arguments on dispatch.
    /// </summary>
    public class CocoRemovePopupSignal : Signal
    {
    }
}
