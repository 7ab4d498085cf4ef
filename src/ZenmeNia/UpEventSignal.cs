/*
 * Strange IoC signal type whose dispatch carries a FingerUpEvent to each listener.
 */
using strange.extensions.signal.impl;

namespace ZenmeNia
{
    public class UpEventSignal : Signal<FingerUpEvent>
    {
    }
}
