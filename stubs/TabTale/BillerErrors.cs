// Stand-in for the publisher SDK's BillerErrors (TabTale): why a purchase failed.
namespace TabTale
{
    public enum BillerErrors
    {
        NO_ERROR,
        BILLING_UNAVAILABLE,
    }
}
