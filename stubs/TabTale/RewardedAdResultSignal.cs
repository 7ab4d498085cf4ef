// Stand-in for the publisher SDK's RewardedAdResultSignal (TabTale): a rewarded video ended (watched or not) for a reward.
using strange.extensions.signal.impl;

namespace TabTale
{
    public class RewardedAdResultSignal : Signal<bool, GameElementData>
    {
    }
}
