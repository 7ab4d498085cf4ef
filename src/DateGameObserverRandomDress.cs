/*
 * Picks random outfit item ids for observer characters. CollectAllDress must run first: it builds
 * a pool of ids per category from the asset config. It then drops ids excluded for the current
 * mission's scene, and ids already worn by the two given roles. Regular outfits draw one id per
 * category from those pools and remove it, so later draws in the same round don't repeat it. Gym
 * outfits take hair from the pool but top, bottom and shoes from fixed arrays that are never
 * depleted.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;

public class DateGameObserverRandomDress : UnitySingleton<DateGameObserverRandomDress>
{
    /// <summary>
    /// Maps a category name to its remaining item ids. It stays null until CollectAllDress runs,
    /// and each pooled draw shrinks one list.
    /// </summary>
    private Dictionary<string, List<string>> AllDress;

    /// <summary>
    /// Fixed gym arrays are drawn with GetRandomItem and nothing is removed, so several observers
    /// can receive the same gym piece.
    /// </summary>
    private string[] girlTopList_gym = new string[]
    {
                "girl_top_002_001","girl_top_002_002","girl_top_002_004",
                "girl_top_003_001","girl_top_003_003","girl_top_003_004",
                "girl_top_008_001","girl_top_008_003","girl_top_008_004",
                "girl_top_010_001","girl_top_010_002","girl_top_010_003"
    };

    private string[] girlBottomList_gym = new string[]
    {
                "girl_bottom_001_001","girl_bottom_001_003","girl_bottom_001_004",
                "girl_bottom_002_001","girl_bottom_002_003","girl_bottom_002_004",
                "girl_bottom_003_001","girl_bottom_003_002","girl_bottom_003_003",
                "girl_bottom_022_001","girl_bottom_022_003","girl_bottom_022_004"
    };

    private string[] girlShoesList_gym = new string[]
    {
                "girl_shoes_003_001","girl_shoes_003_002","girl_shoes_003_004",
                "girl_shoes_004_001","girl_shoes_004_003","girl_shoes_004_004",
                "girl_shoes_013_001","girl_shoes_013_002","girl_shoes_013_003",
    };

    private string[] boyBottomList_gym = new string[]
    {
                "boy_bottom_004_001","boy_bottom_004_002","boy_bottom_004_003","boy_bottom_004_004",
                "boy_bottom_012_001","boy_bottom_012_002","boy_bottom_012_003","boy_bottom_012_004",
                "boy_bottom_003_001","boy_bottom_003_002","boy_bottom_003_003","boy_bottom_003_004"
    };
    private string[] boyTopList_gym = new string[]
    {
                "boy_top_012_001","boy_top_012_002","boy_top_012_003","boy_top_012_004",
                "boy_top_008_001","boy_top_008_002","boy_top_008_003","boy_top_008_004",
    };
    private string[] boyShoesList_gym = new string[]
    {
                "boy_shoes_001_001","boy_shoes_001_002","boy_shoes_001_003","boy_shoes_001_004",
                "boy_shoes_005_001","boy_shoes_005_002","boy_shoes_005_003","boy_shoes_005_004"
    };

    public List<string> RandomDress(RoleGender pGender, bool pGymDress)
    {
        if (pGymDress)
            return RandomGYMDress(pGender);
        return RandomDress(pGender);
    }

    /// <summary>
    /// One pooled draw per category. Any gender other than Female or Male yields an empty list.
    /// </summary>
    private List<string> RandomDress(RoleGender pGender)
    {
        var output = new List<string>();
        if (pGender == RoleGender.Female)
        {
            output.Add(RandomDress("girl_bottom"));
            output.Add(RandomDress("girl_hair"));
            output.Add(RandomDress("girl_shoes"));
            output.Add(RandomDress("girl_top"));
        }
        else if (pGender == RoleGender.Male)
        {
            output.Add(RandomDress("boy_bottom"));
            output.Add(RandomDress("boy_hair"));
            output.Add(RandomDress("boy_shoes"));
            output.Add(RandomDress("boy_top"));
        }
        return output;
    }

    private List<string> RandomGYMDress(RoleGender pGender)
    {
        var output = new List<string>();
        if (pGender == RoleGender.Female)
        {
            // Hair stays pooled even for gym outfits. The order is hair, shoes, bottom, top for
            // girls, but hair, top, bottom, shoes for boys.
            output.Add(RandomDress("girl_hair"));
            output.Add(girlShoesList_gym.GetRandomItem());
            output.Add(girlBottomList_gym.GetRandomItem());
            output.Add(girlTopList_gym.GetRandomItem());
        }
        else if (pGender == RoleGender.Male)
        {
            output.Add(RandomDress("boy_hair"));
            output.Add(boyTopList_gym.GetRandomItem());
            output.Add(boyBottomList_gym.GetRandomItem());
            output.Add(boyShoesList_gym.GetRandomItem());
        }
        return output;
    }

    private string RandomDress(string tCategory)
    {
        // Removing the drawn id keeps it from going to a later observer until the pools are
        // rebuilt.
        var item = AllDress[tCategory].GetRandomItem();
        AllDress[tCategory].Remove(item);
        return item;
    }

    public void CollectAllDress(CocoRoleEntity pMain, CocoRoleEntity pLess)
    {
        // A new dictionary resets every pool, so calling this again refills all categories.
        AllDress = new Dictionary<string, List<string>>();
        AddItems("boy_bottom");
        AddItems("boy_hair");
        AddItems("boy_shoes");
        AddItems("boy_top");
        AddItems("girl_bottom");
        AddItems("girl_hair");
        AddItems("girl_shoes");
        AddItems("girl_top");
        RemoveRoleDressedItem(pMain);
        RemoveRoleDressedItem(pLess);
    }

    private void AddItems(string pCategory)
    {
        var control = CocoRoot.GetInstance<CocoAssetControl>();
        var assetHolder = control.ConfigHolder;
        // Collects every item id the config lists for the category, before any filtering.
        var dressItemHolderList = assetHolder.GetCategoryHolder(pCategory).itemHolders;
        List<string> tDressIdList = new List<string>();
        dressItemHolderList.ForEach(item => { tDressIdList.Add(item.id); });
        // Scene exclusions are applied before the list is stored as the pool.
        RemoveDesignDress(pCategory, tDressIdList);
        AllDress.Add(pCategory, tDressIdList);
    }

    private void RemoveRoleDressedItem(CocoRoleEntity pMain)
    {
        // Only list contents change inside the loop; the key set stays the same.
        var keys = AllDress.Keys;
        foreach (var tCategory in keys)
        {
            var list = pMain.Dress.GetDressIdsByCategory(tCategory);
            // Worn ids are looked up per category, and only those present in that pool are
            // removed.
            list.ForEach(item => { if (AllDress[tCategory].Contains(item)) AllDress[tCategory].Remove(item); });
        }
    }

    private void RemoveDesignDress(string tCategory, List<string> pDress)
    {
        var curMission = MissionController.GetInstance().GetCurMissionData();
        // Without a current mission, no scene exclusions apply.
        if (curMission == null)
            return;

        var scene = curMission.DateSceneID;
        switch (scene)
        {
            case Game.TallenorSceneID.DateGame_GYM:
                if (tCategory == "boy_top")
                {
                    // In the gym scene, boy tops whose ids start with boy_top_003 or boy_top_004
                    // are dropped: boy_top_003_002 is removed, while boy_top_012_001 stays.
                    pDress.RemoveAll(item => item.StartsWith("boy_top_003") || item.StartsWith("boy_top_004"));
                }
                break;
        }
    }
}
