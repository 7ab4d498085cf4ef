// Stand-in for the publisher SDK's InventoryStateModel (TabTale): item quantities, saved on each change.
namespace TabTale
{
    public class InventoryStateModel : StateModel<InventoryStateData>
    {
        public void SetQuantity(string itemKey, int quantity)
        {
            _data.items[itemKey] = quantity;
            Save();
        }

        /// <summary>0 for an item never set.</summary>
        public int GetQuantity(string itemKey)
        {
            int quantity;
            return _data.items.TryGetValue(itemKey, out quantity) ? quantity : 0;
        }
    }
}
