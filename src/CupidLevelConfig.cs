/*
 * Supplies per-level progression numbers. Level rows with XP thresholds and gold_present come from
 * data_list, which is indexed by level on first use. Task and mission XP, potion and bonus values
 * are constants. Clicker and item task counts and rv rates come from a fixed static table. A level
 * missing from data_list falls back to its last entry, and a level missing from the table falls
 * back to a capped maximum row, so callers past the end still get data. IsOutOfRange lets callers
 * tell when the first fallback applies.
 */
using System.Collections.Generic;

/// <summary>
/// One row of the per-level task table: clicker and item task counts plus a fractional
/// rv_locked_item_rate.
/// </summary>
public class CupidTaskCompleteCountData
{
    public int clicker_task_count;

    public int item_task_count;

    public float rv_locked_item_rate;
}

public class CupidLevelConfig : LitJson.JsonData
{
    public CupidLevelConfigData[] data_list { get; set; }

    private const int xp_per_standard_task = 10;
    private const int xp_spa_task = 10;
    private const int xp_per_standard_mission = 100;
    private const float love_potion = 0.2f;
    private const int pre_fill_bonus = 20;
    private const int xp_per_gold_mission = 500;

    /// <summary>
    /// Built on first access from data_list, so data_list must already be set when ConfigDataDic is
    /// first read.
    /// </summary>
    private Dictionary<int, CupidLevelConfigData> m_configDataDic;
    /// <summary>
    /// Last element of data_list, filled together with the dictionary and returned for unknown
    /// levels.
    /// </summary>
    private CupidLevelConfigData m_lastConfigData;

    private Dictionary<int, CupidLevelConfigData> ConfigDataDic
    {
        get {
            if (m_configDataDic == null) {
                m_configDataDic = new Dictionary<int, CupidLevelConfigData>();
                // Levels must be unique, because Dictionary.Add throws on a repeated key.
                for (var i = 0; i < data_list.Length; ++i) {
                    m_configDataDic.Add(data_list[i].level, data_list[i]);
                    // The fallback is the final element by position, not necessarily the highest
                    // level.
                    if (data_list.Length - 1 == i) {
                        m_lastConfigData = data_list[i];
                    }
                }
            }
            return m_configDataDic;
        }
    }

    public CupidLevelConfigData GetCupidLevelConfigData(int level)
    {
        CupidLevelConfigData data = null;
        // Reading ConfigDataDic first also fills m_lastConfigData, so the fallback below is ready.
        // With levels 1 to 20 loaded, level 25 returns the level 20 row; with an empty data_list
        // it returns null.
        ConfigDataDic.TryGetValue(level, out data);
        if (data == null) {
            data = m_lastConfigData;
        }
        return data;
    }

    /// <summary>
    /// True for any level absent from data_list, including zero and negatives, even though
    /// GetCupidLevelConfigData still returns the fallback row for them.
    /// </summary>
    public bool IsOutOfRange(int level)
    {
        return !ConfigDataDic.ContainsKey(level);
    }


    public int GetTaskCompleteExp(Game.TallenorSceneID sceneID)
    {
        // Both constants equal 10, so the scene does not change the result.
        var exp = sceneID == Game.TallenorSceneID.Spa ? xp_spa_task : xp_per_standard_task;
        return exp;
    }

    public int GetTaskCompleteExp(TaskData data)
    {
        if (data == null) {
            return 0;
        }
        return GetTaskCompleteExp(data.m_sceneID);
    }

    public int GetMissionCompleteExp()
    {
        // Gives 500 XP when MissionController reports a gold mission at call time, otherwise 100.
        var has_goldmission = Singleton<MissionController>.GetInstance().HasGoldMission();
        return has_goldmission ? xp_per_gold_mission : xp_per_standard_mission;
    }

    public float GetLovePotion()
    {
        return love_potion;
    }

    public int GetBonusTask()
    {
        return pre_fill_bonus;
    }

    /// <summary>
    /// Static rows for levels 1 to 12, shared by every instance and never modified here.
    /// </summary>
    private static readonly Dictionary<int, CupidTaskCompleteCountData> m_clickerTasksDic = new Dictionary<int, CupidTaskCompleteCountData>() {
        {1, new CupidTaskCompleteCountData(){clicker_task_count = 6, item_task_count = 3, rv_locked_item_rate = 0.0f}},
        {2, new CupidTaskCompleteCountData(){clicker_task_count = 7, item_task_count = 3, rv_locked_item_rate = 0.33f}},
        {3, new CupidTaskCompleteCountData(){clicker_task_count = 8, item_task_count = 4, rv_locked_item_rate = 0.36f}},
        {4, new CupidTaskCompleteCountData(){clicker_task_count = 10, item_task_count = 4, rv_locked_item_rate = 0.39f}},
        {5, new CupidTaskCompleteCountData(){clicker_task_count = 12, item_task_count = 4, rv_locked_item_rate = 0.42f}},
        {6, new CupidTaskCompleteCountData(){clicker_task_count = 14, item_task_count = 5, rv_locked_item_rate = 0.45f}},
        {7, new CupidTaskCompleteCountData(){clicker_task_count = 16, item_task_count = 5, rv_locked_item_rate = 0.48f}},
        {8, new CupidTaskCompleteCountData(){clicker_task_count = 18, item_task_count = 5, rv_locked_item_rate = 0.51f}},
        {9, new CupidTaskCompleteCountData(){clicker_task_count = 20, item_task_count = 5, rv_locked_item_rate = 0.54f}},
        {10, new CupidTaskCompleteCountData(){clicker_task_count = 22, item_task_count = 6, rv_locked_item_rate = 0.57f}},
        {11, new CupidTaskCompleteCountData(){clicker_task_count = 24, item_task_count = 6, rv_locked_item_rate = 0.60f}},
        {12, new CupidTaskCompleteCountData(){clicker_task_count = 27, item_task_count = 6, rv_locked_item_rate = 0.63f}}
    };

    /// <summary>
    /// Used for any level missing from the table, such as 0 or 13 and above.
    /// </summary>
    private static readonly CupidTaskCompleteCountData m_maxCountData = new CupidTaskCompleteCountData(){ clicker_task_count = 30, item_task_count = 6, rv_locked_item_rate = 0.66f };

    public int GetClickerTaskCount(int level)
    {
        var data = GetCompleteCountData(level);
        return data.clicker_task_count;
    }

    public float GetClickerTaskRate(int level)
    {
        var count = GetClickerTaskCount(level);
        // Level 1 has 6 clicker tasks, giving 100/6 + 1 ≈ 17.67. Six such steps sum to about 106,
        // which passes 100. Every row's count is nonzero, so the division is defined.
        return 100f / count + 1f;
    }

    public int GetItemTaskCount(int level)
    {
        var data = GetCompleteCountData(level);
        return data.item_task_count;
    }

    public float GetItemTaskRate(int level)
    {
        var count = GetItemTaskCount(level);
        // Same formula for item tasks: level 3 has 4, giving 100/4 + 1 = 26.
        return 100f / count + 1f;
    }

    public float GetRvRate(int level)
    {
        var data = GetCompleteCountData(level);
        // Ranges from 0 at level 1, then 0.33 at level 2, rising by 0.03 per level to 0.66 past
        // the table.
        return data.rv_locked_item_rate;
    }

    private CupidTaskCompleteCountData GetCompleteCountData(int level)
    {
        CupidTaskCompleteCountData data = null;
        // TryGetValue leaves data null on a miss, which selects the maximum row.
        m_clickerTasksDic.TryGetValue(level, out data);
        if (data == null) {
            data = m_maxCountData;
        }
        return data;
    }
}

/// <summary>
/// One JSON row per level, where level is the key CupidLevelConfig indexes by.
/// </summary>
public class CupidLevelConfigData : LitJson.JsonData
{
	public int level { get; set; }

	public int xp_to_next_lvl_real { get; set; }

	public string gold_present { get; set; }

}
