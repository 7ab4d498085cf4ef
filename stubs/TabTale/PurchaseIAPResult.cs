// Stand-in for the publisher SDK's PurchaseIAPResult (TabTale): the item, the outcome and the billing error of a purchase.
namespace TabTale
{
    public class PurchaseIAPResult
    {
        public InAppPurchasableItem purchasedItem;
        public PurchaseIAPResultCode result;
        public BillerErrors error;

        public PurchaseIAPResult(InAppPurchasableItem purchasedItem, PurchaseIAPResultCode result, BillerErrors error)
        {
            this.purchasedItem = purchasedItem;
            this.result = result;
            this.error = error;
        }
    }
}
