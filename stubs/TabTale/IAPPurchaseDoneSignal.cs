// Stand-in for the publisher SDK's IAPPurchaseDoneSignal (TabTale): a purchase finished, with its result.
using strange.extensions.signal.impl;

namespace TabTale
{
    public class IAPPurchaseDoneSignal : Signal<PurchaseIAPResult>
    {
    }
}
