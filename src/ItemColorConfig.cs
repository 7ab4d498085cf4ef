/*
 * Files item ids from color_item under string keys built from scene, category and color, then
 * answers lookups against that index. It also picks a random color group or a random category.
 * InitCategoryItemColor must run before any lookup, because it builds the m_categoryItemColor
 * dictionary that GetItemColorData reads. Each item's random_info decides which of three key
 * shapes it is filed under (scene_category_color, scene_category or scene_color), and one item can
 * be filed under several. Single-key lookups return the stored list or null. The list overloads
 * merge the results for many categories into a new list.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using LitJson;
using UnityEngine;

///	The class to manage item color config.
public class ItemColorConfig : JsonData
{
    /// The color data for each item with unique id.
    public List<ItemColorData> color_item;
    
    /// The color data with color group.
    public List<ColorGroupData> color_group;

    /// key is sceneid_category_colorid, value is item_id
    private Dictionary<string, List<string>> m_categoryItemColor;

    /// <summary> Init config file and handle read file only once.</summary>
    public void InitCategoryItemColor()
    {
        // The dictionary is replaced rather than cleared, so calling this again rebuilds the index
        // without duplicating ids.
        m_categoryItemColor = new Dictionary<string, List<string>>();
        for (int i = 0; i < color_item.Count; i++)
        {
            ItemColorData itemData = color_item[i];
            if (itemData == null)
            {
                continue;
            }
            
            // The ones digit of random_info enables the category rule and the tens digit enables
            // the color rule. For example, 11 files the item under all three keys, 1 files it only
            // under scene_category, 10 only under scene_color, and 21 only under scene_category,
            // because its tens digit is 2.
            bool haveText = itemData.random_info % 10 == 1;
            bool haveColor = itemData.random_info / 10 == 1;
            // (物品类别 + 物品颜色) + (物品类别) + (物品颜色)
            if (haveText && haveColor)   // 换衣服，已选中红色，当前任务为黑色. -> 物品分类 + 物品颜色
            {
                // scene_category_colorid, item_uniqueID.
                string key = GetKey(itemData.scene, itemData.category, itemData.color_id);
                // This key needs both digits set, so only items with random_info 11 can match a
                // category-plus-color query.
                AddCateItemColor(key, itemData.item_id);
            }
            if (haveText)                // 换衣服，已选中红色，当前任务任意颜色. -> 物品分类 
            {
                // scene_category, item_uniqueID.
                string key = GetKey(itemData.scene, itemData.category);
                AddCateItemColor(key, itemData.item_id);
            }
            if (haveColor)               // 换衣服，已选中红色，当前任务任意物品 -> 物品颜色.
            {
                // scene_colorid, item_uniqueID.
                string key = GetKey(itemData.scene, itemData.color_id);
                AddCateItemColor(key, itemData.item_id);
            }
        }
    }
    
    /// <summary> Gets the item color data list by scene id and color id.</summary>
    public List<string> GetItemColorDataListBySceneIDColorID(string sceneID, string category, int colorId)
    {
        string key = GetKey(sceneID.ToString(), category, colorId);
        // The list returned is the dictionary's own instance, so changes to it also change the
        // index.
        return GetItemColorData(key);
    }

    /// <summary> Gets the item color data list by scene id and category.</summary>
    public List<string> GetItemColorDataListBySceneID(string sceneID, string category)
    {
        string key = GetKey(sceneID.ToString(), category);
        return GetItemColorData(key);
    }

    /// <summary> Gets the item color data list by scene id and color id.</summary>
    public List<string> GetItemColorDataListByColorID(string sceneID, int colorId)
    {
        string key = GetKey(sceneID.ToString(), colorId);
        return GetItemColorData(key);
    }

    /// <summary>
    /// Categories with no filed items are skipped. The result is a new list, which is empty rather
    /// than null when nothing matches.
    /// </summary>
    public List<string> GetItemColorDataListBySceneIDColorID(string sceneID, List<string> category, int colorId)
    {
        List<string> datas = new List<string>();
        for (int i = 0; i < category.Count; i++)
        {
            string tmpCategory = category[i];
            string key = GetKey(sceneID.ToString(), tmpCategory, colorId);
            List<string> tmpDatas = GetItemColorData(key);
            if (tmpDatas != null)
            {
                datas.AddRange(tmpDatas);
            }
        }
        return datas;
    }
    
    /// <summary>
    /// Same merging as the color overload, but it uses the scene_category keys.
    /// </summary>
    public List<string> GetItemColorDataListBySceneID(string sceneID, List<string> category)
    {
        List<string> datas = new List<string>();
        for (int i = 0; i < category.Count; i++)
        {
            string tmpCategory = category[i];
            string key = GetKey(sceneID.ToString(), tmpCategory);
            List<string> tmpDatas = GetItemColorData(key);
            if (tmpDatas != null && tmpDatas.Count > 0)
            {
                datas.AddRange(tmpDatas);                
            }
        }
        return datas;
    }
    
    /// <summary> Random color group.</summary>
    public ColorGroupData RandomColorGroupData()
    {
        // The integer form of Random.Range excludes its upper bound, so every index from 0 to
        // Count - 1 can be drawn.
        int index = UnityEngine.Random.Range(0, color_group.Count);      
        return color_group[index];
    }
    
    /// <summary> Random category by scene and gender.</summary>
    public List<string> RandomCategoryInfo( TallenorSceneID sceneID, bool isGirl)
    {
        List<string> categories = new List<string>();
        switch (sceneID)
        {
            // 该场景下，随机列表包括指甲分类.
            case TallenorSceneID.NailSalon:
            {
                // Draws NailCategory values 0 to 4. A Sticker draw is swapped for Rhinestone, so
                // Rhinestone comes up for two of the five values.
                int index = UnityEngine.Random.Range(0, 5);
                NailCategory category = (NailCategory)index;
                // Nail Sticker is locked.
                if (category == NailCategory.Sticker)
                {
                    category = NailCategory.Rhinestone;
                }
                categories.Add(category.ToString());                
                break;
            }
            case TallenorSceneID.DressUp:
            {
                // The index is drawn below a per-gender maximum and then mapped to a dressup
                // category.
                int randomMaxValue = GameDressupData.GetMaxRandomCount(isGirl);
                int index = UnityEngine.Random.Range(0, randomMaxValue);                
                EDressupCategory category = GameDressupData.GetDressUPCategory(index, isGirl);
                categories.Add(category.ToString());
                break;
            }
            case TallenorSceneID.Makeup:
            {
                int categoriesCount = GameMakeupData.GetRandomMaxCount(isGirl);
                int index = UnityEngine.Random.Range(0, categoriesCount);
                TallenorMakeupCategory category = GameMakeupData.GetRandomCategory(index, isGirl);
                categories.Add(category.ToString());
                break;
            }
             
        }       
        return categories;
    }
    
    // 从缓存的数据中获取,根据Key获取
    private List<string> GetItemColorData(string key)
    {
        List<string> results;
        if (m_categoryItemColor.TryGetValue(key, out results))
        {
            return results;
        }
        return null;
    }
    
    // 获取Key值
    private string GetKey(string sceneID, string category, int colorId)
    {
        // D3 pads the color id to three digits. For example, scene A, category B and color 7 give
        // "A_B_007".
        string key = string.Format("{0}_{1}_{2:D3}", sceneID, category, colorId);
        return key;
    }

    private string GetKey(string sceneID, int colorId)
    {
        // For example, scene A with color 12 gives "A_012". This matches the key format
        // InitCategoryItemColor files under.
        string key = string.Format("{0}_{1:D3}", sceneID, colorId);
        return key;
    }

    private string GetKey(string sceneID, string category)
    {
        string key = string.Format("{0}_{1}", sceneID, category);
        return key;
    }


    // 归类同一链接的Item
    private void AddCateItemColor(string key, string item_id)
    {
        // The list is created on the first id for a key. Later ids are appended, and duplicates
        // are kept.
        if (!m_categoryItemColor.ContainsKey(key))
        {
            List<string> v = new List<string>();
            m_categoryItemColor[key] = v;            
        }
        m_categoryItemColor[key].Add(item_id);
    }
}
