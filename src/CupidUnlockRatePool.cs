using System;
using System.Collections.Generic;
using ZenmeNia;
using LitJson;
using UnityEngine;

///	The unlock rate config for cupid level.
public class CupidUnlockRatePool : JsonData
{
    /// <summary> List all the unlock data by level.</summary>
    public List<CupidLevelUnlockData> unlock_data;

    /// <summary> List all the unlock rate data by level.</summary>
    public List<CupidLevelRewardRateData> unlock_rate;
    
    /// <summary> If the level is too high, use the high data.</summary>
    public CupidLevelRewardRateData other_rate;

    /// <summary> Cached all du unlock categories.</summary>
    public List<string> all_dress_category;

    /// <summary> Cached all mu unlock categories.</summary>
    public List<string> all_mu_category;
    
    /// <summary> Cached all nail unlock categories.</summary>
    public List<string> all_nail_category;

    /// <summary> Get the unlock category randomly from the level.</summary>
    /// <returns> Cupid dress categories.</returns>
    public List<string> GetRandomCategoryListByLevel(int level, ref bool oneItemPerCategory)
    {
        // An exact unlock_data entry for the level takes priority over the rate-based draw.
        List<string> categories = new List<string>();
        bool ret = GetUnlockDataCategoriesByLevel(level, ref categories, ref oneItemPerCategory);
        if (ret)
        {
            return categories;
        }

        // The rate path falls back to other_rate for levels without an entry and always returns
        // true.
        ret = GetUnlcokRateCategoriesByLevel(level, ref categories, ref oneItemPerCategory);
        if (ret)
        {
            return categories;
        }                
        
        return null;
    }
    // Get the unlock category randomly from the unlock rate.
    private bool GetUnlcokRateCategoriesByLevel(int level, ref List<string> categories, ref bool oneItemPerCategory)
    {
        // Get the reward rate data.
        CupidLevelRewardRateData data = GetRewardRateDataByLevel(level);
        if (data == null)
        {
            data = other_rate;
        }

        int count = 0;
        float value = UnityEngine.Random.Range(0f, 1f);
        // Potion is added with boost_rate probability and counts toward data.count.
        if (value < data.boost_rate)
        {
            categories.Add(Polish_Category);
            count++;
        }

        if (count < data.count)
        {
            // Each remaining slot picks dress, makeup or nail by weight. For example, rates of 2,
            // 1 and 1 give a sum of 4, so [0,2) picks dress, [2,3) picks makeup and [3,4) picks
            // nail.
            float sum = data.du_rate + data.mu_rate + data.nail_rate;
            for (int i = count; i < data.count; i++)
            {
                value = UnityEngine.Random.Range(0f, sum);
                // The du rate.
                if (value < data.du_rate)
                {
                    // A whole group list is added. Duplicates are skipped, so drawing the same
                    // group twice adds nothing new.
                    AddCategories(ref categories, all_dress_category);
                }
                // The mu rate.
                else if (value < data.du_rate + data.mu_rate)
                {
                    AddCategories(ref categories, all_mu_category);
                }
                // The nail rate.
                else if (value < sum)
                {
                    AddCategories(ref categories, all_nail_category);
                }
            }             
        }

        // Gifts from the rate path are not limited to one per category.
        oneItemPerCategory = false;
        return true;
    }

    private void AddCategories(ref List<string> categories, List<string> addList)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            if (!categories.Contains(addList[i]))
            {
                categories.Add(addList[i]);
            }
        }        
    }

    // Get the unlock category randomly from the unlock data.
    private bool GetUnlockDataCategoriesByLevel(int level, ref List<string> categories, ref bool oneItemPerCategory)
    {
        // Get the unlock data.
        CupidLevelUnlockData data = GetUnlockDataByLevel(level);
        if (data == null)
        {
            return false;
        }
        
        // add different data from category, one item per group, it will affect gift count, true make equal.
        oneItemPerCategory = true; 
        AddITemRange(ref categories, data.du_categories);
        AddITemRange(ref categories, data.mu_categories);
        AddITemRange(ref categories, data.nail_categories);

        // Add the Potion categories if the boost is 1.
        if (data.boost == 1)
        {
            // Potion is appended only when boost is exactly 1.
            categories.Add(Polish_Category);    
        }

        return true;
    }
    private void AddITemRange(ref List<string> list, List<string> addList)
    {
        // A null target list is left unchanged.
        if (list == null)
        {
            return;
        }
        if (addList != null && addList.Count > 0)
        {
            list.AddRange(addList);
        }
    }
    
    private CupidLevelUnlockData GetUnlockDataByLevel(int level)
    {
        for (int i = 0; i < unlock_data.Count; i++)
        {
            if (unlock_data[i].level == level)
            {
                return unlock_data[i];
            }            
        }
        return null;
    }

    private CupidLevelRewardRateData GetRewardRateDataByLevel(int level)
    {
        for (int i = 0; i < unlock_rate.Count; i++)
        {
            if (unlock_rate[i].level == level)
            {
                return unlock_rate[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The shared category name used by both paths for the boost reward.
    /// </summary>
    public const string Polish_Category = "Potion";
}
