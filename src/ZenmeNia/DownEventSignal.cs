/*
 * Strange IoC signal type whose dispatch carries a FingerDownEvent to each listener.
 */
using strange.extensions.signal.impl;

namespace ZenmeNia
{
    public class DownEventSignal : Signal<FingerDownEvent>
    {
    }
}
