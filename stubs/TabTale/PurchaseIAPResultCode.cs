// Stand-in for the publisher SDK's PurchaseIAPResultCode (TabTale): the outcome of a purchase.
namespace TabTale
{
    public enum PurchaseIAPResultCode
    {
        Success,
        Failed,
    }
}
