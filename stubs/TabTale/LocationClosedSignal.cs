// Stand-in for the publisher SDK's LocationClosedSignal (TabTale): an ad location closed (no ad is shown by the stand-in).
using strange.extensions.signal.impl;

namespace TabTale
{
    public class LocationClosedSignal : Signal<LocationResult>
    {
    }
}
