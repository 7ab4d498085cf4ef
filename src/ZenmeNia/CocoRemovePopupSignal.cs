/*
 * Declares a parameterless strange Signal subtype with no members of its own.
 */
using strange.extensions.signal.impl;

namespace ZenmeNia
{
    public class CocoRemovePopupSignal : Signal
    {
    }
}
