/*
 * Parameterless signal that GameBoxLockState dispatches when its temporary-unlock callback runs.
 */
using strange.extensions.signal.impl;

namespace Game
{
    public class OnRvReleasedSignal : Signal
    {
    }
}
