using Framework.Base;
using UnityEngine;

/// <summary>
/// What each nail category holds and where its assets are. Items of a category run from its start
/// index to GetCount() inclusive; an item's id (and RV key) is "&lt;Category&gt;_&lt;index:000&gt;",
/// e.g. "Shape_003", so the category's name can be found in the id.
/// </summary>
public static class NailCategoryExtensions
{
    public static int GetStartIndex(this NailCategory category)
    {
        return 1;
    }

    /// <summary>The last item index of the category.</summary>
    public static int GetCount(this NailCategory category)
    {
        switch (category)
        {
            case NailCategory.Shape: return 10;
            case NailCategory.Polish: return 12;
            case NailCategory.Pattern: return 8;
            case NailCategory.Sticker: return 6;
            case NailCategory.Rhinestone: return 8;
            case NailCategory.Ring: return 8;
            default: return 6;
        }
    }

    /// <summary>A fixed display order of the category's items; null: items are listed by index.</summary>
    public static int[] GetSortArray(this NailCategory category)
    {
        return null;
    }

    public static string GetNailId(this NailCategory category, int index)
    {
        return string.Format("{0}_{1:D3}", category, index);
    }

    public static string GetRVKey(this NailCategory category, int index)
    {
        return GetNailId(category, index);
    }

    public static string GetName(this NailCategory category)
    {
        return category.ToString();
    }

    public static string GetCategorySpritePath(this NailCategory category, bool selected)
    {
        return "nail/category/" + category.ToString().ToLower() + (selected ? "_selected" : string.Empty);
    }

    /// <summary>The item button prefab of the category (its class is the same name).</summary>
    public static string GetItemButtonPrefabsName(this NailCategory category)
    {
        switch (category)
        {
            case NailCategory.Bracelets: return "UI/button/NailAccessoryButton";
            case NailCategory.Sticker: return "UI/button/NailPatternButton";
            default: return "UI/button/Nail" + category + "Button";
        }
    }

    public static string GetTexturePath(NailCategory category, int index)
    {
        return string.Format("nail/texture/{0}_{1:D3}", category.ToString().ToLower(), index);
    }

    /// <summary>The model of an item on one finger (1 to 5; 0 for the bracelet's wrist).</summary>
    public static string GetModelPath(NailCategory category, int fingerIndex, int index)
    {
        return string.Format("nail/model/{0}_{1:D3}_{2}", category.ToString().ToLower(), index, fingerIndex);
    }

    public static string GetItemSpritePath(NailCategory category, int index)
    {
        return string.Format("nail/icon/{0}_{1:D3}", category.ToString().ToLower(), index);
    }

    /// <summary>The tool shown while the item is applied (the polish bottle's brush).</summary>
    public static string GetItemToolPath(NailCategory category, int index)
    {
        return string.Format("nail/tool/{0}_{1:D3}", category.ToString().ToLower(), index);
    }

    /// <summary>Item grid layout: rings and bracelets use larger cells.</summary>
    public static GridInfo GetGridInfo(this NailCategory category)
    {
        GridInfo info = new GridInfo();
        info.padding = new RectOffset(0, 0, 25, 25);
        info.spacing = new Vector2(0f, 30f);
        bool large = category == NailCategory.Ring || category == NailCategory.Bracelets;
        info.cellSize = large ? new Vector2(168f, 150f) : new Vector2(168f, 125f);
        return info;
    }
}
