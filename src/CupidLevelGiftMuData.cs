/*
 * Wraps a makeup item as a dress-up Cupid level gift, with its icon from the item's first icon
 * path and its ID from the item; it never reports itself unlocked or as a Cupid dress.
 */
using ZenmeNia;
using UnityEngine.UI;

/// <summary>A makeup item given as a Cupid level gift.</summary>
public class CupidLevelGiftMuData : CupidLevelGiftDataBase
{
    private TallenorMakeupItemData m_itemData;

    public CupidLevelGiftMuData(TallenorMakeupItemData itemData)
    {
        m_giftType = EGiftType.Dressup;
        m_itemData = itemData;
    }

    public override void LoadIconImage(Image image)
    {
        // With no image, item or icon path, the image is left as it is.
        if (image == null || m_itemData == null || m_itemData.m_IconPaths == null || m_itemData.m_IconPaths.Length == 0)
        {
            return;
        }
        TallenorSprite.SetSprite(image, m_itemData.m_IconPaths[0]);
        image.material = null;
    }

    public override bool IsUnlock()
    {
        return false;
    }

    public override string GetID()
    {
        return m_itemData == null ? string.Empty : m_itemData.ID;
    }

    public override bool IsCupidDress()
    {
        return false;
    }
}
