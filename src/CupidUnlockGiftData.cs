using ZenmeNia;
using UnityEngine.UI;

/// <summary> The cupid gift data to represent a display item in popup view.</summary>
public abstract class CupidLevelGiftDataBase
{
    /// <summary> Load item icon with three different types.</summary>
    public abstract void LoadIconImage(Image image);

    /// <summary>
    /// Each gift subclass must report its own unlock state.
    /// </summary>
    public abstract bool IsUnlock();

    /// <summary> Get the gift type.</summary>
    public virtual EGiftType GetGiftType()
    {
        // Subclasses set m_giftType in their constructors, and this base method returns it.
        return m_giftType;
    }

    /// <summary> Get the unlock price if it has.</summary>
    public virtual int GetPrice()
    {
        // Gifts without a price report 0.
        return 0;
    }

    /// <summary> Get the gift key. If it is dress, the key is filled as item id, if it is sticker, the key is uniqueID.</summary>
    public abstract string GetID();

    /// <summary> Easy way to know the gift is cupid dress.</summary>
    public abstract bool IsCupidDress();

    /// <summary> Gets the inner item holder data.</summary>
    /// <returns></returns>
    public virtual CocoRoleDressItemHolder GetItemHolder()
    {
        return null;
    }
    protected EGiftType m_giftType;
}

/// <summary> Cupid gift dress data, it will have icon, dressupholder</summary>
public class CupidLevelGiftDressData : CupidLevelGiftDataBase
{
    protected CocoRoleDressItemHolder m_itemHolder;

	public CupidLevelGiftDressData(CocoRoleDressItemHolder dressHolder)
    {
        m_giftType = EGiftType.Dressup;
        m_itemHolder = dressHolder;
    }

    /// <summary> Load item icon with three different types.</summary>
    public override void LoadIconImage(Image image)
    {
        if (image == null)
        {
            return;
        }
        if (m_itemHolder == null)
        {
            return;
        }
        // The icon comes from the linked dress holder. If the first sprite has no material holder,
        // the material is cleared so the image uses the default UI material.
        m_itemHolder.LinkedDressItemHolder.LoadIconImage(image);
        if (m_itemHolder.LinkedDressItemHolder.spriteHolders.Count > 0
            && m_itemHolder.LinkedDressItemHolder.spriteHolders[0].materialHolder == null)
        {
            image.material = null;
        }
    }

    public override bool IsUnlock()
    {
        // Dress gifts always report locked.
        return false;
    }

    /// <summary> Get the gift key. If it is dress, the key is filled as item id, if it is sticker, the key is uniqueID.</summary>
    public override string GetID()
    {
        if (m_itemHolder == null)
        {
            // When there is no holder, the id is an empty string.
            return string.Empty;
        }

        return m_itemHolder.id;
    }

    public override bool IsCupidDress()
    {
        // Cupid dresses are recognised by the case-sensitive substring "cupid" in the item id.
        return m_itemHolder.id.Contains("cupid");
    }

    public override int GetPrice()
    {
        return m_itemHolder.price;
    }

    /// <summary> Gets the inner item holder data.</summary>
    /// <returns></returns>
    public override CocoRoleDressItemHolder GetItemHolder()
    {
        return m_itemHolder;
    }
}
