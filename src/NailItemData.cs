/// <summary>
/// One nail item: its category, texture index and position in the list (sort_index, from 1). Its
/// id ("Shape_003") is what levels, locks and missions know it by; key names its button.
/// </summary>
public class NailItemData
{
    public NailCategory category;
    public int texture_index;
    public int sort_index;

    public NailItemData(NailCategory category, int textureIndex, int sortIndex)
    {
        this.category = category;
        texture_index = textureIndex;
        sort_index = sortIndex;
    }

    public string id
    {
        get { return category.GetNailId(texture_index); }
    }

    public string key
    {
        get { return category.GetRVKey(texture_index); }
    }

    public string GetIconPath()
    {
        return NailCategoryExtensions.GetItemSpritePath(category, texture_index);
    }

    public string GetToolPath()
    {
        return NailCategoryExtensions.GetItemToolPath(category, texture_index);
    }

    /// <summary>True while the item is in the cupid level's list of new items.</summary>
    public bool HasNewItem()
    {
        return Singleton<CupidLevelControl>.GetInstance().CheckIsNewItem(id);
    }
}
