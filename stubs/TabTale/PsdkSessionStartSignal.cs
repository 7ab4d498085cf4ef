// Stand-in for the publisher SDK's PsdkSessionStartSignal (TabTale): the game session has started.
using strange.extensions.signal.impl;

namespace TabTale
{
    public class PsdkSessionStartSignal : Signal
    {
    }
}
