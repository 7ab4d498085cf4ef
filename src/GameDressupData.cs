using System.Collections.Generic;
using Game;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// Dress-up helpers: the asset config key of a role's dress category ("girl_top", "boy_hat",
/// "cupid_weapon" ...), the categories a mission task may ask for, and giving a role its own
/// copies of its dress materials.
/// </summary>
public static class GameDressupData
{
    /// <summary>Categories a dress-up task may ask for, per gender (item_color uses these names).</summary>
    static readonly EDressupCategory[] GirlRandomCategories = { EDressupCategory.Tops, EDressupCategory.Bottom, EDressupCategory.Dress, EDressupCategory.Shoes, EDressupCategory.Hat };
    static readonly EDressupCategory[] BoyRandomCategories = { EDressupCategory.Tops, EDressupCategory.Bottom, EDressupCategory.Shoes, EDressupCategory.Glasses, EDressupCategory.Hat };

    public static int GetMaxRandomCount(bool isGirl)
    {
        return (isGirl ? GirlRandomCategories : BoyRandomCategories).Length;
    }

    public static EDressupCategory GetDressUPCategory(int index, bool isGirl)
    {
        return (isGirl ? GirlRandomCategories : BoyRandomCategories)[index];
    }

    /// <summary>
    /// The role prefix (girl for Tallenor, boy for Mark, cupid for Cupid) and the category's name in
    /// lower case; Tops is "top" and Cupid's Bow is his "weapon". Empty for None.
    /// </summary>
    public static string GetHolderKeyByRoleIdAndCategory(GameRoleID roleId, EDressupCategory category)
    {
        if (category == EDressupCategory.None)
        {
            return string.Empty;
        }
        string prefix = roleId == GameRoleID.Cupid ? "cupid" : (RoleUtils.IsGirl(roleId) ? "girl" : "boy");
        string name;
        switch (category)
        {
            case EDressupCategory.Tops: name = "top"; break;
            case EDressupCategory.Bow: name = "weapon"; break;
            default: name = category.ToString().ToLower(); break;
        }
        return prefix + "_" + name;
    }

    /// <summary>
    /// Gives every renderer of the role's dress items its own copies of its materials, so colour and
    /// texture changes on this role never reach another role wearing the same items.
    /// </summary>
    public static void ReplaceDoubleMaterials(CocoRoleEntity role, GameRoleID roleId)
    {
        if (role == null || role.Dress == null)
        {
            return;
        }
        foreach (CocoDressItemModelSet item in role.Dress.GetAllDressItems())
        {
            if (item.ItemRenderers == null)
            {
                continue;
            }
            foreach (SkinnedMeshRenderer renderer in item.ItemRenderers)
            {
                Material[] shared = renderer.sharedMaterials;
                Material[] copies = new Material[shared.Length];
                for (int i = 0; i < shared.Length; i++)
                {
                    copies[i] = shared[i] == null ? null : new Material(shared[i]) { name = shared[i].name };
                }
                renderer.sharedMaterials = copies;
            }
        }
    }
}
