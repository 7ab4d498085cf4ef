// Stand-in for the publisher SDK's InAppPurchasableItem (TabTale): a store product, by its id.
namespace TabTale
{
    public class InAppPurchasableItem
    {
        public string id;
    }
}
