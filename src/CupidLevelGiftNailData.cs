/*
 * Wraps a nail item as a dress-up Cupid level gift, with its icon from the item's icon path and
 * its ID from the item's id; it never reports itself unlocked or as a Cupid dress.
 */
using UnityEngine.UI;

/// <summary>A nail item given as a Cupid level gift.</summary>
public class CupidLevelGiftNailData : CupidLevelGiftDataBase
{
    private NailItemData m_nailData;

    public CupidLevelGiftNailData(NailItemData nailData)
    {
        m_giftType = EGiftType.Dressup;
        m_nailData = nailData;
    }

    public override void LoadIconImage(Image image)
    {
        if (image == null || m_nailData == null)
        {
            return;
        }
        ZenmeNia.TallenorSprite.SetSprite(image, m_nailData.GetIconPath(), true);
        image.material = null;
    }

    public override bool IsUnlock()
    {
        return false;
    }

    public override string GetID()
    {
        // Without an item the ID is an empty string.
        return m_nailData == null ? string.Empty : m_nailData.id;
    }

    public override bool IsCupidDress()
    {
        return false;
    }
}
