/*
 * Tells whether a dress, nail or makeup item at a given index is locked for a role, and how. Each
 * of the three overloads turns the role and the category enum into strings and finds the first
 * matching entry in level_item_unlock_datas. It then reads the character at the item's index in
 * that entry's unlock_data string. A missing entry, an index outside the string, or an
 * unrecognised character all give CocoLockType.Non.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using LitJson;

public class CupidLevelItemUnlockConfig : JsonData
{
    public List<CupidLevelItemUnlockData> level_item_unlock_datas;
    public CupidLevelItemUnlockConfig()
    {
    }

    // 获取换装的解锁状态
    public CocoLockType GetTallenorLockType(Game.GameRoleID roleId, Game.EDressupCategory dressCategory, int index)
    {
        CupidLevelItemUnlockData data = GetUnlockItemData(roleId.ToString(), dressCategory.ToString());
        if (data != null)
        {
            return GetLockType(index, data);
        }
        return CocoLockType.Non;
    }
    // 获取美甲的解锁状态
    public CocoLockType GetTallenorLockType(Game.GameRoleID roleId, NailCategory nailCategory, int index)
    {
        CupidLevelItemUnlockData data = GetUnlockItemData(roleId.ToString(), nailCategory.ToString());
        if (data != null)
        {
            return GetLockType(index, data);
        }
        return CocoLockType.Non;
    }
    // 获取化妆的解锁状态
    public CocoLockType GetTallenorLockType(Game.GameRoleID roleId, TallenorMakeupCategory category, int index)
    {
        CupidLevelItemUnlockData data = GetUnlockItemData(roleId.ToString(), category.ToString());
        if (data != null)
        {
            return GetLockType(index, data);
        }
        return CocoLockType.Non;
    }
    // 获取指定角色的物品解锁数据
    private CupidLevelItemUnlockData GetUnlockItemData(string roleId, string category)
    {
        // Null entries are skipped. Matching needs both the role and the category names to be
        // equal, and the first match wins.
        for (int i = 0; i < level_item_unlock_datas.Count; i++)
        {
            CupidLevelItemUnlockData data = level_item_unlock_datas[i];
            if (data != null &&
                data.roleId.Equals(roleId) &&
                data.category.Equals(category))
            {
                return data;
            }
        }
        return null;
    }
    // 检查index对应物品的解锁类型
    private CocoLockType GetLockType(int index, CupidLevelItemUnlockData data)
    {
        // Negative indexes and indexes past the end of unlock_data fall through to Non.
        if (index < data.unlock_data.Length && index >= 0)
        {
            // Each character of unlock_data holds one item's lock type. For example, with
            // unlock_data "1243", index 2 reads '4' and gives IAP, and index 1 reads '2' and gives
            // Level.
            switch (data.unlock_data[index])
            {
                case '1':
                    return CocoLockType.Non;
                case '2':
                    return CocoLockType.Level;
                case '3':
                    return CocoLockType.RV;
                case '4':
                    return CocoLockType.IAP;
            }           
        }
        return CocoLockType.Non;
    }
}
