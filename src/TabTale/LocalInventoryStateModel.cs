/*
 * Inventory state model whose CleanAllItem deletes a stored PlayerPrefs key, clears the item list,
 * then saves.
 */
using UnityEngine;

namespace TabTale
{
    public class LocalInventoryStateModel : StateModel<InventoryStateData>
    {
        public LocalInventoryStateModel()
        {
        }

        public void CleanAllItem()
        {
			Debug.LogError("CleanAllItem");
            PlayerPrefs.DeleteKey("PSDKBillingIAPs");
            _data.items.Clear();
            Save();
        }
    }
}
