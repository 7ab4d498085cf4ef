/*
 * Prunes the mini store's item buttons before the base store starts. Buttons tagged with the
 * current mini store ID or the sale store are shown, and all other buttons are destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TabTale;
using ZenmeNia;
using Game;

public class GameMiniStoreManager : MiniStoreManager
{
    [SerializeField]
    private GameObject itemsParent;

    [SerializeField]
    private Sprite rightBgSprite;

    [SerializeField]
    private UnityEngine.UI.Image rightDoctorBgImg;

    [SerializeField]
    private UnityEngine.UI.Image rightSpaBgImg;

    protected override void Start()
    {
        // Passing true includes inactive buttons, so hidden ones are also kept or removed.
        CocoStoreItemButton[] itemArray = itemsParent.GetComponentsInChildren<CocoStoreItemButton>(true);
        for (int i = 0; i < itemArray.Length; i++)
        {
            if (itemArray[i].StoreID == MiniStoreManager.MiniStoreID || itemArray[i].StoreID == MiniStoreIDEnum.SaleMiniStore)
            {
                itemArray[i].gameObject.SetActive(true);
            }
            else
            {
                // Unity's Destroy removes the object at the end of the frame, not immediately.
                Destroy(itemArray[i].gameObject);
            }
        }

        base.Start();
    }
}
