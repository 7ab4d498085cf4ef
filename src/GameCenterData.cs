/*
 * Lazily created singleton that counts six events in PlayerPrefs and unlocks achievements at fixed
 * counts. Each public counter method reads its value, adds one, saves it and passes the new count
 * to SentAchievement. SentAchievement looks up the threshold table built in InitAchievements and
 * reports to CocoGcGpgsService only when the count equals a threshold. The same string serves as
 * both PlayerPrefs key and table key, so renaming one means renaming the other.
 */
using System.Collections.Generic;
using ZenmeNia;
using Game;
using UnityEngine;

public class GameCenterData
{
    #region 约会情圣
    /// <summary>
    /// Achievement IDs sent to CocoGcGpgsService; each region groups one counter's three tiers.
    /// </summary>
    public const string ACHIEVEMENT_EXCELLENT_CUPID = "achievement_excellent_cupid";
    public const string ACHIEVEMENT_OUTSTANDING_CUPID = "achievement_outstanding_cupid";
    public const string ACHIEVEMENT_SUPER_CUPID = "achievement_super_cupid";
    #endregion

    #region 磨亮情圣
    public const string ACHIEVEMENT_NEW_LOOK_CUPID = "achievement_new_look_cupid";
    public const string ACHIEVEMENT_COLORFUL_CUPID = "achievement_colorful_cupid";
    public const string ACHIEVEMENT_DYNAMIC_CUPID = "achievement_dynamic_cupid";
    #endregion

    #region 完美约会
    public const string ACHIEVEMENT_PILLOW_STUDENT = "achievement_pillow_student";
    public const string ACHIEVEMENT_PILLOW_EXPERT = "achievement_pillow_expert";
    public const string ACHIEVEMENT_PILLOW_MASTER = "achievement_pillow_master";
    #endregion

    #region 新秀学员
    public const string ACHIEVEMENT_SPEED_DATER = "achievement_speed_dater";
    public const string ACHIEVEMENT_BOSS_DATER = "achievement_boss_dater";
    public const string ACHIEVEMENT_PRO_DATER = "achievement_pro_dater";
    #endregion

    #region 快眼情圣
    public const string ACHIEVEMENT_CUPID_WATCHER_1 = "achievement_cupid_watcher_1";
    public const string ACHIEVEMENT_CUPID_WATCHER_2 = "achievement_cupid_watcher_2";
    public const string ACHIEVEMENT_CUPID_WATCHER_3 = "achievement_cupid_watcher_3";
    #endregion

    #region 大师爱神
    public const string ACHIEVEMENT_CALM_CUPID_1 = "achievement_calm_cupid_1";
    public const string ACHIEVEMENT_CALM_CUPID_2 = "achievement_calm_cupid_2";
    public const string ACHIEVEMENT_CALM_CUPID_3 = "achievement_calm_cupid_3";

    #endregion

    /// <summary>
    /// Created on the first read of Instance; the constructor is private, so Instance is the only
    /// way to obtain it.
    /// </summary>
    private static GameCenterData _instance;
    private GameCenterRecordModel recordModel;
    private GameGlobalData _gameGlobalData;
    /// <summary>
    /// Maps each counter key to a table from exact count to achievement ID, e.g. SuperCupid has
    /// entries at 5, 15 and 40.
    /// </summary>
    private Dictionary<string, Dictionary<int, string>> _Achievements;
    private GameCenterData()
    {
        recordModel = CocoRoot.GetInstance<GameCenterRecordModel>();
        _gameGlobalData = CocoRoot.GetInstance<GameGlobalData>();
        InitAchievements();
    }

    /// <summary>
    /// The first read runs the constructor, which resolves models from CocoRoot and builds the
    /// tables, so CocoRoot must be ready by then.
    /// </summary>
    public static GameCenterData Instance
    {
        get
        {
            if (_instance == null)
            { 
                _instance = new GameCenterData();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Each table holds three ascending tiers. Dictionary.Add throws on a duplicate key, so this
    /// runs only once, from the constructor.
    /// </summary>
    void InitAchievements()
    {
        _Achievements = new Dictionary<string, Dictionary<int, string>>();

        //约会情圣
        var SuperCupid = new Dictionary<int, string>();
        SuperCupid.Add(5, ACHIEVEMENT_EXCELLENT_CUPID);
        SuperCupid.Add(15, ACHIEVEMENT_OUTSTANDING_CUPID);
        SuperCupid.Add(40, ACHIEVEMENT_SUPER_CUPID);
        _Achievements.Add("SuperCupid", SuperCupid);

        //磨亮情圣
        var StylishCupid = new Dictionary<int, string>();
        StylishCupid.Add(2, ACHIEVEMENT_NEW_LOOK_CUPID);
        StylishCupid.Add(4, ACHIEVEMENT_COLORFUL_CUPID);
        StylishCupid.Add(7, ACHIEVEMENT_DYNAMIC_CUPID);
        _Achievements.Add("StylishCupid", StylishCupid);

        //完美情圣
        var PillowKisser = new Dictionary<int, string>();
        PillowKisser.Add(3, ACHIEVEMENT_PILLOW_STUDENT);
        PillowKisser.Add(10, ACHIEVEMENT_PILLOW_EXPERT);
        PillowKisser.Add(25, ACHIEVEMENT_PILLOW_MASTER);
        _Achievements.Add("PillowKisser", PillowKisser);

        //新秀学员
        var DatingDynamo = new Dictionary<int, string>();
        DatingDynamo.Add(20, ACHIEVEMENT_SPEED_DATER);
        DatingDynamo.Add(50, ACHIEVEMENT_BOSS_DATER);
        DatingDynamo.Add(200, ACHIEVEMENT_PRO_DATER);
        _Achievements.Add("DatingDynamo", DatingDynamo);

        //快眼情圣
        var CupidWatcher = new Dictionary<int, string>();
        CupidWatcher.Add(3, ACHIEVEMENT_CUPID_WATCHER_1);
        CupidWatcher.Add(10, ACHIEVEMENT_CUPID_WATCHER_2);
        CupidWatcher.Add(25, ACHIEVEMENT_CUPID_WATCHER_3);
        _Achievements.Add("CupidWatcher", CupidWatcher);

        //大师爱神
        var CalmCupid = new Dictionary<int, string>();
        CalmCupid.Add(2, ACHIEVEMENT_CALM_CUPID_1);
        CalmCupid.Add(5, ACHIEVEMENT_CALM_CUPID_2);
        CalmCupid.Add(10, ACHIEVEMENT_CALM_CUPID_3);
        _Achievements.Add("CalmCupid", CalmCupid);
    }

    /// <summary>
    /// With no saved value, the first call stores 1. The fifth call stores 5 and reports
    /// ACHIEVEMENT_EXCELLENT_CUPID, while the sixth stores 6, which has no tier, so nothing is
    /// sent.
    /// </summary>
    public void SuperCupid()
    {
        int value = PlayerPrefs.GetInt("SuperCupid", 0);
        value += 1;
        PlayerPrefs.SetInt("SuperCupid", value);
        SentAchievement(value, "SuperCupid");
    }

    /// <summary>
    /// Unlike the others this defaults to 1, so the very first call stores 2 and reaches the first
    /// tier, ACHIEVEMENT_NEW_LOOK_CUPID, at once.
    /// </summary>
    public void StylishCupid()
    {
        int value = PlayerPrefs.GetInt("StylishCupid", 1);
        value += 1;
        PlayerPrefs.SetInt("StylishCupid", value);
        SentAchievement(value, "StylishCupid");
    }

    public void PillowKisser()
    {
        int value = PlayerPrefs.GetInt("PillowKisser", 0);
        value += 1;
        PlayerPrefs.SetInt("PillowKisser", value);
        SentAchievement(value, "PillowKisser");
    }

    /// <summary>
    /// Tiers sit at 20, 50 and 200 calls; the count keeps rising past 200, but no further
    /// achievement is sent.
    /// </summary>
    public void DatingDynamo()
    {
        int value = PlayerPrefs.GetInt("DatingDynamo", 0);
        value += 1;
        PlayerPrefs.SetInt("DatingDynamo", value);
        SentAchievement(value, "DatingDynamo");
    }

    public void CupidWatcher()
    {
        int value = PlayerPrefs.GetInt("CupidWatcher", 0);
        value += 1;
        PlayerPrefs.SetInt("CupidWatcher", value);
        SentAchievement(value, "CupidWatcher");
    }

    public void CalmCupid()
    {
        int value = PlayerPrefs.GetInt("CalmCupid", 0);
        value += 1;
        PlayerPrefs.SetInt("CalmCupid", value);
        SentAchievement(value, "CalmCupid");
    }

    /// <summary>
    /// Matches counts exactly, not with &gt;=. Because every caller adds exactly one, each
    /// threshold is hit once as the count reaches it. Unknown keys and counts between tiers return
    /// without sending, and a match passes 100 as the progress value for its ID.
    /// </summary>
    private void SentAchievement(int pValue, string pKey)
    {
        if(_Achievements.ContainsKey(pKey) == false)
        {
            return;
        }
        var achievement = _Achievements[pKey];
        if(achievement.ContainsKey(pValue) == false)
        {
            return;
        }
        var achievementID = achievement[pValue];
        CocoGcGpgsService.Instance.SetAchievementProgressByName(achievementID, 100);
    }
}
