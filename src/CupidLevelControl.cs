/*
 * Tracks the player's cupid level and experience, and decides which locked items are handed out as
 * level-up, time-bonus and rewarded-video gifts. Init loads eight JSON configs. InitGameItemData
 * then runs once with a role entity. It reads the dress, makeup and nail catalogs, records each
 * item's lock type and fills per-category pools of Level-locked items that have not been gained
 * yet. The gift pickers draw ids from those pools, RemoveLevelUpGift and AddGainItem take granted
 * items out, and the gained ids go into the shared GameRecordStateModel. A second group of methods
 * keeps the "new item" id list and per-category new flags that drive badges in each scene.
 */
using Game;
using System;
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;
using LitJson;

/// <summary>
/// Source of experience passed to CompeleteMission. Non matches no switch case there, so it adds
/// zero experience.
/// </summary>
public enum ECompeleteMissionType
{
    Non,
    Mission,
    Task,
    Balloon,
    BounsExp,

}

/// <summary>
/// Singleton that owns the level configs and the gift pools built from them. Init must run before
/// any experience or config getter is used, and InitGameItemData must run before the gift, lock and
/// new-category methods return anything useful.
/// </summary>
public class CupidLevelControl : Singleton<CupidLevelControl>
{
    /// <summary>
    /// Asset names handed to CocoLoad in LoadConfig, one for each config field below.
    /// </summary>
    private const string CUPID_LEVEL_CONFIG_NAME = "cupid_level_data";

    private const string LEVEL_ITEM_UNLOCK_CONFIG_NAME = "level_unlock_item_config";

    private const string COUPLES_NAME_CONFIG_NAME = "couples_name";

    private const string MISSION_CONFIG = "mission_config";

    private const string ITEM_COLOR_CONFIG = "item_color";

    private const string RANDOM_CATEGORY_CONFIG = "category_random_config";

    private const string CUPID_BLEND_SHAPE_CONFIG = "cupid_blend_shapes";

    private const string CUPID_UNLOCK_POOL = "cupid_unlock_rate_pool";

    /// <summary>
    /// Config objects filled by Init. Any of them stays null if its asset is missing or fails to
    /// parse, and the null checks further down guard against that.
    /// </summary>
    private CupidLevelConfig m_cupidLevelConfig;

    private CupidLevelItemUnlockConfig m_cupidLevelItemUnlockCOnfig;

    private GameCouplesNameConfig m_couplesNameConfig;

    private MissionConfig m_missionConfig;

    private ItemColorConfig m_itemColorConfig;

    private RandomCategoryConfig m_randomCategoryConfig;

    private CupidBlendShapesConfig m_cupidBlendShapeConfig;

    private CupidUnlockRatePool m_unlockRatePool;


    /// <summary>
    /// Set only after a successful InitGameItemData, so the catalog scan and pool building happen
    /// at most once.
    /// </summary>
    private bool m_initGameData = false;

    /// <summary>
    /// Created in InitMakeUpItemData. While it is null, GetMakeUpCategoryById reports no match.
    /// </summary>
    private GameMakeupData m_makeupData;

    /// <summary>
    /// Level-locked dress items not yet gained, keyed by GetDressUpKey (for example "girl_Tops").
    /// Items leave this pool through RemoveLevelUpGift.
    /// </summary>
    private Dictionary<string, List<CupidLevelGiftDataBase>> m_dressCategoryItemsDic = new Dictionary<string, List<CupidLevelGiftDataBase>>();

    /// <summary>
    /// Level-locked nail items not yet gained, keyed by NailCategory.ToString().
    /// </summary>
    private Dictionary<string, List<CupidLevelGiftDataBase>> m_nailCategoryItemsDic = new Dictionary<string, List<CupidLevelGiftDataBase>>();

    /// <summary>
    /// Level-locked makeup items not yet gained, keyed by TallenorMakeupCategory.ToString().
    /// </summary>
    private Dictionary<string, List<CupidLevelGiftDataBase>> m_makeupCategoryItemsDic = new Dictionary<string, List<CupidLevelGiftDataBase>>();

    /// <summary>
    /// Every cupid dress item except the three hard-coded excluded ids, whatever its lock type or
    /// gained state.
    /// </summary>
    public List<CupidLevelGiftDressData> m_cupidDressList = new List<CupidLevelGiftDressData>();

    /// <summary>
    /// Non-cupid dress and makeup entries that also sit in the category dictionaries; the same
    /// objects are shared. Nail items are never added here.
    /// </summary>
    private List<CupidLevelGiftDataBase> m_cupidTimeBonusGiftPool = new List<CupidLevelGiftDataBase>();

    /// <summary>
    /// Lock type for every catalog item id seen during initialization, including items already
    /// gained.
    /// </summary>
    private Dictionary<string, CocoLockType> m_itemLockTypeDic = new Dictionary<string, CocoLockType>();

    /// <summary>
    /// Ids currently marked as new. After InitGameItemData this field holds the list read from
    /// RecordStateModel.NewItemIDsList, and each change is written back through that property.
    /// </summary>
    private List<string> m_newItemNameList = new List<string>();

    /// <summary>
    /// Per-category "has new item" badges. SetCategoryNewFlag sets them and the Reset methods clear
    /// them; a missing key reads as false.
    /// </summary>
    private Dictionary<NailCategory, bool> m_nailCategoryIsNewDic = new Dictionary<NailCategory, bool>();

    private Dictionary<string, bool> m_dressCategoryIsNewDic = new Dictionary<string, bool>();

    private Dictionary<TallenorMakeupCategory, bool> m_makeUpCategoryIsNewDic = new Dictionary<TallenorMakeupCategory, bool>();

    /// <summary>
    /// Set when a newly added id contains "cupid" but matches no dress, makeup or nail category.
    /// </summary>
    private bool m_showNewCupidItem;


    /// <summary>
    /// Cupid items locked behind a rewarded video and not yet gained. AddGainItem removes entries
    /// from this pool.
    /// </summary>
    private List<CupidLevelGiftDressData> m_cupidSuitRvPool = new List<CupidLevelGiftDressData>();

    public static float m_speed = 1f;

    public CupidLevelControl()
    {

    }

    public GameCouplesNameConfig CouplesNameConfig
    {
        get { return m_couplesNameConfig; }
    }

    public CupidLevelConfig LevelConfig
    {
        get { return m_cupidLevelConfig; }
    }

    /// <summary>
    /// Fetched from CocoRoot on every access rather than cached.
    /// </summary>
    public GameRecordStateModel RecordStateModel
    {
        get
        {
            var removeRoot = CocoRoot.GetInstance<GameRecordStateModel>();
            return removeRoot;
        }
    }

    public MissionConfig MissionConfig
    {
        get { return m_missionConfig; }
    }

    public ItemColorConfig ItemColorConfig
    {
        get { return m_itemColorConfig; }
    }

    public RandomCategoryConfig RandomCategoryConfig
    {
        get { return m_randomCategoryConfig; }
    }

    public CupidUnlockRatePool UnlockRatePool
    {
        get { return m_unlockRatePool; }
    }

    /// <summary>
    /// Each config loads independently, so one failure leaves only that field null. The item color
    /// and random category configs need their own initialization after parsing, and that step is
    /// skipped when they are null.
    /// </summary>
    public override void Init()
    {
        m_cupidLevelConfig = LoadConfig<CupidLevelConfig>(CUPID_LEVEL_CONFIG_NAME);
        m_cupidLevelItemUnlockCOnfig = LoadConfig<CupidLevelItemUnlockConfig>(LEVEL_ITEM_UNLOCK_CONFIG_NAME);
        m_couplesNameConfig = LoadConfig<GameCouplesNameConfig>(COUPLES_NAME_CONFIG_NAME);
        m_missionConfig = LoadConfig<MissionConfig>(MISSION_CONFIG);
        m_itemColorConfig = LoadConfig<ItemColorConfig>(ITEM_COLOR_CONFIG);
        m_randomCategoryConfig = LoadConfig<RandomCategoryConfig>(RANDOM_CATEGORY_CONFIG);
        m_cupidBlendShapeConfig = LoadConfig<CupidBlendShapesConfig>(CUPID_BLEND_SHAPE_CONFIG);
        m_unlockRatePool = LoadConfig<CupidUnlockRatePool>(CUPID_UNLOCK_POOL);
        if (m_itemColorConfig != null)
        {
            m_itemColorConfig.InitCategoryItemColor();
        }

        if (m_randomCategoryConfig != null)
        {
            m_randomCategoryConfig.InitConfig();
        }
    }

    /// <summary>
    /// Does nothing when the blend shape config failed to load.
    /// </summary>
    public void AdjustCupidModelBlendShape(CocoRoleEntity entity)
    {
        if (m_cupidBlendShapeConfig != null)
        {
            m_cupidBlendShapeConfig.SetCupidBlendShape(entity);
        }
    }

    /// <summary>
    /// Reads the named TextAsset and maps its text into T with LitJson. If the asset is missing,
    /// null is returned. If loading or mapping throws, the exception is logged and null is returned
    /// too.
    /// </summary>
    private T LoadConfig<T>(string configName) where T : JsonData
    {
        try
        {
            TextAsset textAsset = CocoLoad.InstantiateOrCreateAssets<TextAsset>(configName);
            if (textAsset != null)
            {
                string contextStr = textAsset.text;
                T configResult = JsonMapper.ToObject<T>(contextStr);
                return configResult;
            }
        }
        catch(Exception e)
        {
            Debug.LogError(e);
        }
        return null;
    }

    #region Cupid Level
    /// <summary>
    /// complete a num of task
    /// </summary>
    public void CompeleteMission(ECompeleteMissionType type, TallenorSceneID scene = TallenorSceneID.None, bool hasGoldTask = false)
    {
        // Works out the experience gain: mission and task amounts come from the level config, a
        // balloon gives 1, and bonus experience comes from the current mission's completed child
        // tasks.
        GameRecordStateModel recordStateModel = RecordStateModel;
        Int32 exp = 0;
        switch (type)
        {
            case ECompeleteMissionType.Mission:
                exp = m_cupidLevelConfig.GetMissionCompleteExp();
                break;
            case ECompeleteMissionType.Task:
                exp = m_cupidLevelConfig.GetTaskCompleteExp(scene);
                break;
            case ECompeleteMissionType.Balloon:
                exp = 1;
                break;
            case ECompeleteMissionType.BounsExp:
                exp = GetPreFillBonus(MissionController.GetInstance().GetCurMissionData());
                break;
        }
        // When the current level has no config entry, experience simply accumulates and no
        // level-up can happen. In that branch only PreExp is updated; PreLevel is left alone.
        CupidLevelConfigData levelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(recordStateModel.CupidLevel);
        if (levelConfig != null)
        {
            // Snapshot of the values before the gain, so the UI can animate from the old state to
            // the new one.
            RecordStateModel.PreLevel = recordStateModel.CupidLevel;
            RecordStateModel.PreExp = recordStateModel.CupidExp;
            recordStateModel.CupidExp += exp;
            Boolean isLvUp = recordStateModel.CupidExp >= levelConfig.xp_to_next_lvl_real;
            if (isLvUp)
            {
                // Each pass of the loop pays one level's threshold out of the experience and
                // appends one CupidLevelUpData. A single large gain can therefore queue several
                // level-up records.
                RecordStateModel.PreLevelUp = isLvUp;
                //send lv up signal
                while (recordStateModel.CupidExp >= levelConfig.xp_to_next_lvl_real)
                {
                    recordStateModel.CupidLevel++;
                    recordStateModel.CupidExp -= levelConfig.xp_to_next_lvl_real;
                    // The next pass compares against the threshold of the level just reached, so
                    // this lookup must happen before the loop condition is checked again.
                    levelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(recordStateModel.CupidLevel);
                    if (m_cupidLevelConfig.IsOutOfRange(recordStateModel.CupidLevel))
                    {
                        recordStateModel.GiftCount = 3;
                    }
                    else
                    {
                        recordStateModel.GiftCount = 3;
                    }
                    CupidLevelUpData levelUpData = new CupidLevelUpData();
                    levelUpData.m_preLevel = recordStateModel.PreLevel;
                    levelUpData.m_preExp = recordStateModel.PreExp;
                    levelUpData.m_curLevel = recordStateModel.CupidLevel;

                    // Caps the displayed experience at the new level's threshold, so a step that
                    // is followed by another level-up shows a full bar. Example: at level 3
                    // (threshold 100) with 90 experience, a gain of 130 gives 220. The first pass
                    // moves to level 4 (say threshold 80) with 120 experience, and the record
                    // shows 80/80. The second pass moves to level 5 with 40 experience.
                    if (recordStateModel.CupidExp > levelConfig.xp_to_next_lvl_real)
                    {
                        levelUpData.m_curExp = levelConfig.xp_to_next_lvl_real;
                    }
                    else
                    {
                        levelUpData.m_curExp = recordStateModel.CupidExp;
                    }

                    levelUpData.m_giftCount = 3;
                    recordStateModel.CupidLevelUpDatas.Add(levelUpData);
                    // Assigning the list to its own property makes the property setter run after
                    // the in-place Add.
                    recordStateModel.CupidLevelUpDatas = recordStateModel.CupidLevelUpDatas;

                    // When another level-up follows, the next record starts where this one ended.
                    // In the example above, the second record starts at level 4 with 80
                    // experience.
                    if (recordStateModel.CupidExp >= levelConfig.xp_to_next_lvl_real)
                    {
                        recordStateModel.PreLevel = levelUpData.m_curLevel;
                        recordStateModel.PreExp = (Int32)levelUpData.m_curExp;
                    }
                }
                // Dispatched once, however many levels were gained.
                CocoSignals.cupidLevelUpSignal.Dispatch();
            }
        }
        else
        {
            RecordStateModel.PreExp = recordStateModel.CupidExp;
            recordStateModel.CupidExp += exp;
        }
    }

    public bool IsGoldGift(int level)
    {
        return true;
    }

    /// <summary>
    /// Fraction of the current level completed; the float casts avoid integer division. For
    /// example, 45 experience toward a threshold of 100 gives 0.45.
    /// </summary>
    public float GetCurExpProgress()
    {
        GameRecordStateModel recordState = RecordStateModel;
        CupidLevelConfigData levelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(recordState.CupidLevel);
        return ((float)recordState.CupidExp / (float)levelConfig.xp_to_next_lvl_real);
    }

    /// <summary>
    /// Same values as GetCurExpProgress, formatted as text such as "45/100".
    /// </summary>
    public string GetCurExpProgressText()
    {
        GameRecordStateModel recordState = RecordStateModel;
        CupidLevelConfigData levelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(recordState.CupidLevel);
        return string.Format("{0}/{1}", recordState.CupidExp, levelConfig.xp_to_next_lvl_real);
    }

    /// <summary>
    /// Progress at the start of one recorded level-up step, measured against that step's previous
    /// level threshold.
    /// </summary>
    public float GetPreExpProgress(CupidLevelUpData levelUpData)
    {
        CupidLevelConfigData preLevelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(levelUpData.m_preLevel);
        return levelUpData.m_preExp / preLevelConfig.xp_to_next_lvl_real;
    }

    /// <summary>
    /// Text for the snapshot taken before the last gain, measured against the previous level's
    /// threshold.
    /// </summary>
    public string GetPreExpProgressText()
    {
        CupidLevelConfigData preLevelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(RecordStateModel.PreLevel);
        return string.Format("{0}/{1}", RecordStateModel.PreExp, preLevelConfig.xp_to_next_lvl_real);
    }

    /// <summary>
    /// Turns a tween fraction back into whole experience points, truncating toward zero. With value
    /// 0.5 and a threshold of 120, the result is "60/120".
    /// </summary>
    public string GetTweenProgressText(float value, int level)
    {
        CupidLevelConfigData levelConfig = m_cupidLevelConfig.GetCupidLevelConfigData(level);
        int levelExp = (Int32)(levelConfig.xp_to_next_lvl_real * value);
        return string.Format("{0}/{1}", levelExp, levelConfig.xp_to_next_lvl_real);
    }

    /// <summary>
    /// Both values are formatted as floats. Whole numbers still print without decimals, so (30,
    /// 100) gives "30/100".
    /// </summary>
    public string GetTweenProgressText(int curValue, int maxValue)
    {
        return string.Format("{0}/{1}", curValue / (Single)1, maxValue / (Single)1);
    }

    /// <summary>
    /// Returns 0 when the level config failed to load.
    /// </summary>
    public float GetLovePotionEffect()
    {
        if (m_cupidLevelConfig != null)
        {
            return m_cupidLevelConfig.GetLovePotion();
        }
        return 0f;
    }

    #endregion

    #region For Pre-Fill Bonus

    /// <summary>
    /// Bonus equals completed child tasks times the per-task bonus from the config. For example, 3
    /// tasks at 5 each give 15. Returns 0 for null mission data or a missing config.
    /// </summary>
    public int GetPreFillBonus(MissionData data)
    {
        if (data == null)
        {
            return 0;
        }
        int childTaskCount = data.GetChildTaskCompleteCount();

        if (m_cupidLevelConfig == null)
        {
            return 0;
        }
        return childTaskCount * m_cupidLevelConfig.GetBonusTask();
    }

    #endregion

    #region Love Picture
    /// <summary>
    /// Number of finished date games, never less than 0.
    /// </summary>
    public int GetMissionLevel()
    {
        GameRecordStateModel recordState = RecordStateModel;
        Int32 completeLevel = recordState.DateGameFinishedTimes;
        return Mathf.Max(0, completeLevel);
    }

    #endregion

    #region Cupid Rv Item

    /// <summary>
    /// Shows no boxes when NoAds, AllItems or FullVersion has been bought, or when no rewarded
    /// video is ready. Otherwise it shows as many boxes as the RV pool holds, up to a maximum of 2.
    /// </summary>
    public int ShowCupidRVItemBoxCount()
    {
        CocoStoreControl storeControl = CocoRoot.GetInstance<CocoStoreControl>();
        if (storeControl.IsPurchased(TallenorStoreID.NoAds)
            || !CocoMainController.AdsControl.RVReady
            || storeControl.IsPurchased(TallenorStoreID.AllItems)
            || storeControl.IsPurchased(TallenorStoreID.FullVersion))
        {
            return 0;
        }
        if (m_cupidSuitRvPool.Count >= 2)
        {
            return 2;
        }
        return m_cupidSuitRvPool.Count;
    }

    /// <summary>
    /// Picks uniformly from the RV pool without removing the item; returns an empty string when the
    /// pool is empty.
    /// </summary>
    public string RandomCupidRVItem()
    {
        if (m_cupidSuitRvPool.Count == 0)
        {
            return string.Empty;
        }
        int rvIndex = UnityEngine.Random.Range(0, m_cupidSuitRvPool.Count);
        return m_cupidSuitRvPool[rvIndex].GetID();
    }

    /// <summary>
    /// Linear search of the RV pool. Returns null for unknown ids and for items already removed by
    /// AddGainItem.
    /// </summary>
    public CupidLevelGiftDressData GetCupidRvItemGiftDress(string id)
    {
        for (int i = 0; i < m_cupidSuitRvPool.Count; i++)
        {
            if (m_cupidSuitRvPool[i].GetID() == id)
            {
                return m_cupidSuitRvPool[i];
            }
        }
        return null;
    }

    /// <summary>
    /// With unlock-all on, every item counts as gained. Level-locked items are checked against the
    /// level gain list. RV-locked items are checked against the RV gain list, unless AllItems or
    /// FullVersion is owned. Every other lock type counts as gained.
    /// </summary>
    public bool CheckCupidRvItemIsGain(string id)
    {
        if (RecordStateModel.UnLockAllItem)
        {
            return true;
        }
        CocoLockType lockType = GetItemLockType(id);
        if (lockType == CocoLockType.Level)
        {
            return RecordStateModel.GainCupidDressList.Contains(id);
        }
        else
        {
            GameGlobalData globalData = CocoRoot.GetInstance<GameGlobalData>();
            if (lockType == CocoLockType.RV && !globalData.IsPurchased(TallenorStoreID.AllItems) && !globalData.IsPurchased(TallenorStoreID.FullVersion))
            {
                return RecordStateModel.GainCupidRvDressList.Contains(id);
            }
        }
        return true;
    }

    /// <summary>
    /// Remembers the last matching index. An item is recorded as gained only if it was still in the
    /// pool, so an unknown id changes nothing.
    /// </summary>
    public void AddGainItem(string id)
    {
        int index = -1;
        for (int i = 0; i < m_cupidSuitRvPool.Count; i++)
        {
            if (m_cupidSuitRvPool[i].GetID() == id)
            {
                index = i;
            }
        }

        if (index != -1 && index < m_cupidSuitRvPool.Count)
        {
            m_cupidSuitRvPool.RemoveAt(index);
            RecordStateModel.GainCupidRvDressList.Add(id);
            RecordStateModel.GainCupidRvDressList = RecordStateModel.GainCupidRvDressList;
        }
    }
    #endregion

    #region Item Lock
    /// <summary>
    /// Lock lookups for the three item families. When the unlock config is missing they return Non,
    /// which CheckItemIsGain treats as already owned.
    /// </summary>
    private CocoLockType GetTallenorLockType(GameRoleID roleId, EDressupCategory category, Int32 index)
    {
        if (m_cupidLevelItemUnlockCOnfig != null)
        {
            return m_cupidLevelItemUnlockCOnfig.GetTallenorLockType(roleId, category, index);
        }
        return CocoLockType.Non;
    }

    private CocoLockType GetTallenorLockType(GameRoleID roleId, NailCategory category, Int32 index)
    {
        if (m_cupidLevelItemUnlockCOnfig != null)
        {
            return m_cupidLevelItemUnlockCOnfig.GetTallenorLockType(roleId, category, index);
        }
        return CocoLockType.Non;
    }

    private CocoLockType GetTallenorLockType(GameRoleID roleId, TallenorMakeupCategory category, Int32 index)
    {
        if (m_cupidLevelItemUnlockCOnfig != null)
        {
            return m_cupidLevelItemUnlockCOnfig.GetTallenorLockType(roleId, category, index);
        }
        return CocoLockType.Non;
    }
    #endregion

    #region Item Gift Data
    /// <summary>
    /// A null entity or missing Dress returns before the flag is set, so a later call can try
    /// again. Dress data is built first, then makeup, then nails.
    /// </summary>
    public void InitGameItemData(CocoRoleEntity entity)
    {
        if (m_initGameData)
        {
            return;
        }

        if (entity == null || entity.Dress == null)
        {
            return;
        }

        InitDressUpItemData(entity);
        InitMakeUpItemData();
        InitNailItemData();
        m_initGameData = true;
        // From here on, new-item changes work on the list held by the record model.
        m_newItemNameList = RecordStateModel.NewItemIDsList;
    }

    /// <summary>
    /// Only Level locks are checked here. RV and any other lock types count as gained, unlike
    /// CheckCupidRvItemIsGain.
    /// </summary>
    public bool CheckItemIsGain(string id)
    {
        if (RecordStateModel.UnLockAllItem)
        {
            return true;
        }

        CocoLockType itemUnlockType = GetItemLockType(id);
        if (itemUnlockType == CocoLockType.Level)
        {
            return RecordStateModel.GainCupidDressList.Contains(id);
        }

        return true;
    }

    /// <summary>
    /// For an id never seen during initialization, TryGetValue writes default(CocoLockType) into
    /// type, which replaces the Non set on the line above.
    /// </summary>
    public CocoLockType GetItemLockType(string id)
    {
        CocoLockType type = CocoLockType.Non;
        m_itemLockTypeDic.TryGetValue(id, out type);
        return type;
    }


    /// <summary>
    /// Asks the unlock pool for categories using CupidLevel - 1; at level 5, for example, it asks
    /// with 4. A special result gives one item per category, otherwise gifts are drawn from all
    /// listed categories together. Picked items stay in the pools until RemoveLevelUpGift is
    /// called.
    /// </summary>
    public List<string> RandomLevelUpGift(int giftCount)
    {
        List<string> giftIdList = new List<string>();
        if (m_unlockRatePool == null)
        {
            return giftIdList;
        }
        bool isSpecial = false;
        List<string> categoryList = UnlockRatePool.GetRandomCategoryListByLevel(RecordStateModel.CupidLevel - 1, ref isSpecial);
        if (isSpecial)
        {
            GetOneItemPerCategory(categoryList, ref giftIdList);
        }
        else
        {
            GetAllCategoryRandom(categoryList, giftCount, ref giftIdList);
        }
        return giftIdList;
    }



    /// <summary>
    /// Adds a potion for each "Potion" entry and one random item from every other category.
    /// Categories that are unknown or empty are skipped, so the list can be shorter than the
    /// category list.
    /// </summary>
    private void GetOneItemPerCategory(List<string> categoryList, ref List<string> giftIdList)
    {
        for (int i = 0; i < categoryList.Count; i++)
        {
            if (categoryList[i] == "Potion")
            {
                CupidLevelGiftPotionData potionData = new CupidLevelGiftPotionData();
                giftIdList.Add(potionData.GetID());
            }
            else
            {
                List<CupidLevelGiftDataBase> cupidLevelGiftDatas = GetCupidGiftDataByCategory(categoryList[i]);
                if (cupidLevelGiftDatas != null && cupidLevelGiftDatas.Count > 0)
                {
                    var randomGiftIndex = UnityEngine.Random.Range(0, cupidLevelGiftDatas.Count);
                    giftIdList.Add(cupidLevelGiftDatas[randomGiftIndex].GetID());
                }
            }
        }
    }

    /// <summary>
    /// Potions are added first, then distinct items drawn from the merged pool of all listed
    /// categories fill the list up to giftCount.
    /// </summary>
    private void GetAllCategoryRandom(List<string> categoryList, int giftCount, ref List<string> giftIdList)
    {
        List<CupidLevelGiftDataBase> cupidLevelGiftDataList = new List<CupidLevelGiftDataBase>();
        for (int i = 0; i < categoryList.Count; i++)
        {
            if (categoryList[i] == "Potion")
            {
                CupidLevelGiftPotionData potionData = new CupidLevelGiftPotionData();
                giftIdList.Add(potionData.GetID());
            }
            else
            {
                var cupidLevelGiftDatas = GetCupidGiftDataByCategory(categoryList[i]);
                if (cupidLevelGiftDatas != null && cupidLevelGiftDatas.Count > 0)
                {
                    cupidLevelGiftDataList.AddRange(cupidLevelGiftDatas);
                }
            }
        }

        List<int> randomIndexList = new List<int>();
        for (int i = 0; i < cupidLevelGiftDataList.Count; i++)
        {
            randomIndexList.Add(i);
        }
        // The loop starts at the number of potions already added, so those potions count toward
        // giftCount. Each index drawn is removed, so no pool entry is chosen twice. Once the pool
        // runs out, Random.Range(0, 0) returns 0, the bounds check fails, and a potion is added
        // instead. Example: giftCount 3 with categories "Potion" and one holding a single item
        // gives a potion, that item, then another potion.
        for (int i = giftIdList.Count; i < giftCount; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, randomIndexList.Count);
            if (randomIndex < randomIndexList.Count)
            {
                Debug.LogError(randomIndexList[randomIndex]);
                giftIdList.Add(cupidLevelGiftDataList[randomIndexList[randomIndex]].GetID());
                randomIndexList.RemoveAt(randomIndex);
            }
            else
            {
                CupidLevelGiftPotionData potionData = new CupidLevelGiftPotionData();
                giftIdList.Add(potionData.GetID());
            }
        }
    }

    /// <summary>
    /// A fresh potion object supplies the potion id to compare against. After that the dress,
    /// makeup and nail pools are searched in turn, then the time-bonus pool. Items already removed
    /// as gained return null.
    /// </summary>
    public CupidLevelGiftDataBase GetCupidLevelGiftDataById(string id)
    {
        CupidLevelGiftPotionData potionData = new CupidLevelGiftPotionData();
        if (potionData.GetID() == id)
        {
            return potionData;
        }

        foreach (var key in m_dressCategoryItemsDic.Keys)
        {
            var cupidGiftDatas = m_dressCategoryItemsDic[key];
            for (int i = 0; i < cupidGiftDatas.Count; i++)
            {
                if (cupidGiftDatas[i].GetID() == id)
                {
                    return cupidGiftDatas[i];
                }
            }
        }

        foreach (var key in m_makeupCategoryItemsDic.Keys)
        {
            var cupidGiftDatas = m_makeupCategoryItemsDic[key];
            for (int i = 0; i < cupidGiftDatas.Count; i++)
            {
                if (cupidGiftDatas[i].GetID() == id)
                {
                    return cupidGiftDatas[i];
                }
            }
        }

        foreach (var key in m_nailCategoryItemsDic.Keys)
        {
            var cupidGiftDatas = m_nailCategoryItemsDic[key];
            for (int i = 0; i < cupidGiftDatas.Count; i++)
            {
                if (cupidGiftDatas[i].GetID() == id)
                {
                    return cupidGiftDatas[i];
                }
            }
        }

        for (int i = 0; i < m_cupidTimeBonusGiftPool.Count; i++)
        {
            if (m_cupidTimeBonusGiftPool[i].GetID() == id)
            {
                return m_cupidTimeBonusGiftPool[i];
            }
        }

        return null;
    }

    /// <summary>
    /// For each id, removes the last matching entry from every category list and every matching
    /// entry from the time-bonus pool. Then all ids are appended to the level gain list, whether or
    /// not they were found.
    /// </summary>
    public void RemoveLevelUpGift(List<string> ids)
    {
        if (ids.Count == 0)
        {
            return;
        }
        foreach (var key in m_dressCategoryItemsDic.Keys)
        {
            var cupidGiftDatas = m_dressCategoryItemsDic[key];
            for (int j = 0; j < ids.Count; j++)
            {
                for (int i = cupidGiftDatas.Count - 1; i >= 0; i--)
                {
                    if (cupidGiftDatas[i].GetID() == ids[j])
                    {
                        cupidGiftDatas.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        foreach (var key in m_makeupCategoryItemsDic.Keys)
        {
            var cupidGiftDatas = m_makeupCategoryItemsDic[key];
            for (int j = 0; j < ids.Count; j++)
            {
                for (int i = cupidGiftDatas.Count - 1; i >= 0; i--)
                {
                    if (cupidGiftDatas[i].GetID() == ids[j])
                    {
                        cupidGiftDatas.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        foreach (var key in m_nailCategoryItemsDic.Keys)
        {
            var cupidGiftDatas = m_nailCategoryItemsDic[key];
            for (int j = 0; j < ids.Count; j++)
            {
                for (int i = cupidGiftDatas.Count - 1; i >= 0; i--)
                {
                    if (cupidGiftDatas[i].GetID() == ids[j])
                    {
                        cupidGiftDatas.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        for (int j = 0; j < ids.Count; j++)
        {
            for (int i = m_cupidTimeBonusGiftPool.Count - 1; i >= 0; i--)
            {
                if (m_cupidTimeBonusGiftPool[i].GetID() == ids[j])
                {
                    m_cupidTimeBonusGiftPool.Remove(m_cupidTimeBonusGiftPool[i]);
                }
            }
        }

        List<string> levelGainList = RecordStateModel.GainCupidDressList;
        levelGainList.AddRange(ids);
        RecordStateModel.GainCupidDressList = levelGainList;
    }
    #endregion

    #region Time Bonus

    /// <summary>
    /// The first slot is always a potion. The other slots draw from the gold-preferred pool with
    /// replacement, so duplicates are possible, and an empty pool yields potions. Example:
    /// giftCount 3 gives a potion plus two random picks. Nothing is removed from any pool here.
    /// </summary>
    public List<string> RandomTimeBonusGift(int giftCount)
    {
        List<string> giftIdList = new List<string>();
        var levelGiftPool = InitTimeBonusGiftPool();
        for (int i = 0; i < giftCount; i++)
        {
            if (i == 0)
            {
                CupidLevelGiftPotionData potionData = new CupidLevelGiftPotionData();
                giftIdList.Add(potionData.GetID());
            }
            else
            {
                int randomIndex = UnityEngine.Random.Range(0, levelGiftPool.Count);
                if (randomIndex < levelGiftPool.Count)
                {
                    giftIdList.Add(levelGiftPool[randomIndex].GetID());
                }
                else
                {
                    CupidLevelGiftPotionData potionData = new CupidLevelGiftPotionData();
                    giftIdList.Add(potionData.GetID());
                }
            }
        }
        return giftIdList;
    }

    /// <summary>
    /// Keeps only Gold items. If there are none, it returns the shared time-bonus pool list itself
    /// rather than a copy.
    /// </summary>
    private List<CupidLevelGiftDataBase> InitTimeBonusGiftPool() {
        List<CupidLevelGiftDataBase> levelGiftPool = new List<CupidLevelGiftDataBase>();
        for (int i = 0; i < m_cupidTimeBonusGiftPool.Count; i++)
        {
            if (m_cupidTimeBonusGiftPool[i].GetGiftType() == EGiftType.Gold)
            {
                levelGiftPool.Add(m_cupidTimeBonusGiftPool[i]);
            }
        }
        if (levelGiftPool.Count == 0)
        {
            levelGiftPool = m_cupidTimeBonusGiftPool;
        }
        return levelGiftPool;
    }


    #endregion


    //New Item

    public void AddNewItemList(List<string> ids)
    {
        // Each "potion" id adds one to PowerNumber and is not stored as a new item. Other ids are
        // appended even if they are already listed. Category flags are then computed from all the
        // ids.
        if(ids !=null && ids.Count > 0)
        {
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] == "potion")
                {
                    RecordStateModel.PowerNumber++;
                }
            }

            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] != "potion")
                {
                    m_newItemNameList.Add(ids[i]);
                }
            }

            RecordStateModel.NewItemIDsList = m_newItemNameList;
            SetCategoryNewFlag(ids);
        }
        
    }

    /// <summary>
    /// List.Remove drops only the first occurrence, so an id added twice stays new until it is
    /// removed twice.
    /// </summary>
    public void RemoveNewItemList(List<string> ids)
    {
        if (ids != null && ids.Count > 0)
        {
            for (int i = 0; i < ids.Count; i++)
            {
                m_newItemNameList.Remove(ids[i]);
            } 
            RecordStateModel.NewItemIDsList = m_newItemNameList;
        }
        
    }

    public void RemoveNewItemList(string id)
    {
        if (!string.IsNullOrEmpty(id)) {
            m_newItemNameList.Remove(id);
            RecordStateModel.NewItemIDsList = m_newItemNameList;

        }
        
    }

    /// <summary>
    /// The cupid flag is cleared only when no remaining new id contains "cupid".
    /// </summary>
    public void ResetCupidNewFlag()
    {
        bool isExist = false;
        for (int i = 0; i < m_newItemNameList.Count; i++)
        {
            if (m_newItemNameList[i].Contains("cupid"))
            {
                isExist = true;
                break;
            }
        }
        if (!isExist)
        {
            m_showNewCupidItem = false;
        }
       
    } 

    /// <summary>
    /// Clears badges for the scene being shown by stepping through each enum range one value at a
    /// time. Makeup badges are cleared only for categories available to the given role. Dress
    /// badges are cleared only for keys that already exist, so no new entries are added.
    /// </summary>
    public void ResetCategoryBySceneType(TallenorSceneID sceneID, GameRoleID roleId)
    {
        switch (sceneID)
        {
            case TallenorSceneID.NailSalon:
                for (NailCategory category = NailCategory.Shape; category <= NailCategory.Bracelets; category++)
                {
                    m_nailCategoryIsNewDic[category] = false;
                }
                break;
            case TallenorSceneID.Makeup:
                for (TallenorMakeupCategory category = TallenorMakeupCategory.Eyebrow; category <= TallenorMakeupCategory.BoyHairColor; category = category + 1)
                {
                    bool availableCategory = GameMakeupData.CheckAvaliableMakeupItemByRoleId(category, roleId);
                    if (availableCategory)
                    {
                        m_makeUpCategoryIsNewDic[category] = false;
                    }
                }
                
                break;
            case TallenorSceneID.DressUp:
                for (EDressupCategory category = EDressupCategory.Bottom; category <= EDressupCategory.Suit2; category++)
                {
                    var key = GetDressUpKey(category, roleId);
                    if (m_dressCategoryIsNewDic.ContainsKey(key))
                    {
                        m_dressCategoryIsNewDic[key] = false;
                    }

                }
                break;
        }
    }

    public bool CheckIsNewItem(string id)
    {
        var isNew = m_newItemNameList.Contains(id);
        return isNew;
    }

    /// <summary>
    /// Matches by substring of the enum name, for example an id containing "Polish", and the first
    /// category in enum order wins.
    /// </summary>
    private bool GetNailCategoryById(string id, ref NailCategory category)
    {
        for (NailCategory i = NailCategory.Shape; i <= NailCategory.Bracelets; i++)
        {
            if (id.Contains(i.ToString()))
            {
                category = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Scans from the newest id backwards and returns true at the first id that maps to a dress
    /// category for the given role. Matches for another role still overwrite category, so it may
    /// change even when the result is false.
    /// </summary>
    public bool GetNewDressCategory(GameRoleID gameRoleID, ref EDressupCategory category)
    {
        GameRoleID targetRoleId = GameRoleID.Tallenor;
        for (int i = m_newItemNameList.Count - 1; i >= 0; i--)
        {
            var result = GetDressCategoryById(m_newItemNameList[i], ref category, ref targetRoleId);
            if (result)
            {
                if (targetRoleId == gameRoleID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Newest id first; makeup matches are not filtered by role.
    /// </summary>
    public bool GetNewMakeUpCategory(ref TallenorMakeupCategory category)
    {

        for (int i = m_newItemNameList.Count - 1; i >= 0; i--)
        {
            var result = GetMakeUpCategoryById(m_newItemNameList[i], ref category);
            if (result)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Newest id first; the category comes from the substring match in GetNailCategoryById.
    /// </summary>
    public bool GetNewNailCategory(ref NailCategory category)
    {
        for (int i = m_newItemNameList.Count - 1; i >= 0; i--)
        {
            var result = GetNailCategoryById(m_newItemNameList[i], ref category);
            if (result)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Hair, Beards and Moustache are skipped, so ids in those categories resolve through the
    /// makeup lookup instead, if at all.
    /// </summary>
    private bool GetDressCategoryById(string id, ref EDressupCategory category, ref GameRoleID roleId)
    {
        CocoAssetControl assetControl = CocoRoot.GetInstance<CocoAssetControl>();
        var assetConfigHolder = assetControl.ConfigHolder;

        for (EDressupCategory i = EDressupCategory.Bottom; i <= EDressupCategory.Suit2; i++)
        {
            if (i == EDressupCategory.Beards || i == EDressupCategory.Moustache || i == EDressupCategory.Hair)
            {
                continue;
            }
            // Girl items are checked before boy items in each category, so an id present for both
            // reports Tallenor. Cupid items are never matched here, so they fall through to the
            // "cupid" substring check in SetCategoryNewFlag.
            var result = GetDressCategoryByRoleID(assetConfigHolder, GameRoleID.Tallenor, i, id, ref category);
            if (result)
            {
                roleId = GameRoleID.Tallenor;
                return true;
            }

            result = GetDressCategoryByRoleID(assetConfigHolder, GameRoleID.Mark, i, id, ref category);
            if (result)
            {
                roleId = GameRoleID.Mark;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks in the asset config holder for the role and category key and requires an exact id
    /// match.
    /// </summary>
    private bool GetDressCategoryByRoleID(CocoAssetConfigHolder assetConfigHolder, GameRoleID roleId, EDressupCategory i, string id, ref EDressupCategory category)
    {
        string key = GameDressupData.GetHolderKeyByRoleIdAndCategory(roleId, i);
        var categoryHolder = assetConfigHolder.GetCategoryHolder(key);
        if (categoryHolder != null)
        {
            var itemList = categoryHolder.itemHolders;
            if (itemList != null && itemList.Count > 0)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].id == id)
                    {
                        category = i;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Searches every makeup category in enum order and reports the first one whose item list
    /// contains the id.
    /// </summary>
    private bool GetMakeUpCategoryById(string id, ref TallenorMakeupCategory category)
    {
        if (m_makeupData == null)
        {
            return false;
        }

        for (TallenorMakeupCategory i = TallenorMakeupCategory.Eyebrow; i <= TallenorMakeupCategory.BoyHairColor; i++)
        {
            var itemList = m_makeupData.GetItemList(i);
            if (itemList == null || itemList.Count == 0)
            {
                continue;
            }

            for (int j = 0; j < itemList.Count; j++)
            {
                if (id == itemList[j].ID)
                {
                    category = i;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Clears only keys that already exist, so calling this never adds an entry.
    /// </summary>
    public void ResetCategoryNewFlag(EDressupCategory category, GameRoleID roleId)
    {
        var key = GetDressUpKey(category, roleId);
        if (m_dressCategoryIsNewDic.ContainsKey(key))
        {
            m_dressCategoryIsNewDic[key] = false;
        }
    }

    public void ResetCategoryNewFlag(NailCategory category)
    {
        if (m_nailCategoryIsNewDic.ContainsKey(category))
        {
            m_nailCategoryIsNewDic[category] = false;
        }
    }

    public void ResetCategoryNewFlag(TallenorMakeupCategory category)
    {
        if (m_makeUpCategoryIsNewDic.ContainsKey(category))
        {
            m_makeUpCategoryIsNewDic[category] = false;
        }
    }

    /// <summary>
    /// For each id, the first family that matches sets its badge, in the order dress, makeup, nail,
    /// then the cupid substring. The reference variables carry over between iterations but are read
    /// only after a successful lookup.
    /// </summary>
    private void SetCategoryNewFlag(List<string> ids)
    {
        bool result = false;
        EDressupCategory category = EDressupCategory.None;
        TallenorMakeupCategory makeUpCategory = TallenorMakeupCategory.Accessories;
        NailCategory nailCategory = NailCategory.Bracelets;
        GameRoleID roleId = GameRoleID.Tallenor;
        for (int i = 0; i < ids.Count; i++)
        {
            result = GetDressCategoryById(ids[i], ref category, ref roleId);
            if (result)
            {
                var key = GetDressUpKey(category, roleId);
                m_dressCategoryIsNewDic[key] = true;
            }
            else
            {
                result = GetMakeUpCategoryById(ids[i], ref makeUpCategory);
                if (result)
                {
                    m_makeUpCategoryIsNewDic[makeUpCategory] = true;
                }
                else
                {
                    result = GetNailCategoryById(ids[i], ref nailCategory);
                    if (result)
                    {
                        m_nailCategoryIsNewDic[nailCategory] = true;
                    }
                    else
                    {
                        if (ids[i].Contains("cupid"))
                        {
                            m_showNewCupidItem = true;
                        }
                    }

                }
            }
        }

    }

    /// <summary>
    /// True while any new id contains "cupid", even after ResetNewCuipdItem has cleared the flag.
    /// </summary>
    public bool GetNewCupidItemFlagActiveState()
    {
        for (int i = 0; i < m_newItemNameList.Count; i++)
        {
            if (m_newItemNameList[i].Contains("cupid"))
            {
                return true;
            }
        }

        return m_showNewCupidItem;
    }

    /// <summary>
    /// Clears only the flag. Ids containing "cupid" left in the new list still make
    /// GetNewCupidItemFlagActiveState return true.
    /// </summary>
    public void ResetNewCuipdItem() {
        m_showNewCupidItem = false;
    }

    /// <summary>
    /// A category never flagged reads as false.
    /// </summary>
    public bool CheckIsNewCategoryNail(NailCategory category)
    {
        bool isNew = false;
        m_nailCategoryIsNewDic.TryGetValue(category, out isNew);
        return isNew;
    }

    public bool CheckIsNewCategoryMakeUp(TallenorMakeupCategory category)
    {
        bool isNew = false;
        m_makeUpCategoryIsNewDic.TryGetValue(category, out isNew);
        return isNew;
    }

    public bool CheckIsNewCategoryDressUp(EDressupCategory category, GameRoleID roleId)
    {
        bool isNew = false;
        var key = GetDressUpKey(category, roleId);
        m_dressCategoryIsNewDic.TryGetValue(key, out isNew);
        return isNew;
    }

    /// <summary>
    /// Builds the key shared by the dress pools and the dress badges. Mark with Tops gives
    /// "boy_Tops"; a role outside the three cases gives "_Tops".
    /// </summary>
    private string GetDressUpKey(EDressupCategory category, GameRoleID roleId)
    {
        string rolePrefix = string.Empty;
        switch (roleId)
        {
            case GameRoleID.Tallenor:
                rolePrefix = "girl";
                break;
            case GameRoleID.Mark:
                rolePrefix = "boy";
                break;
            case GameRoleID.Cupid:
                rolePrefix = "cupid";
                break;
            default:
                break;
        }
        return string.Format("{0}_{1}", rolePrefix, category);
    }


    #region Get Cupid Level Gift Data Pool
    /// <summary>
    /// Dictionaries are checked in the order dress, makeup, nail. Dress keys carry a role prefix,
    /// while makeup and nail keys are bare enum names. Returns null when the category exists in
    /// none of them.
    /// </summary>
    private List<CupidLevelGiftDataBase> GetCupidGiftDataByCategory(string category)
    {
        List<CupidLevelGiftDataBase> cupidLevelGiftDatas = null;
        if (m_dressCategoryItemsDic.TryGetValue(category, out cupidLevelGiftDatas))
        {
            return cupidLevelGiftDatas;
        }
        else if (m_makeupCategoryItemsDic.TryGetValue(category, out cupidLevelGiftDatas))
        {
            return cupidLevelGiftDatas;
        }
        else if (m_nailCategoryItemsDic.TryGetValue(category, out cupidLevelGiftDatas))
        {
            return cupidLevelGiftDatas;
        }
        return null;
    }
    #endregion

    #region Dress Item Data
    /// <summary>
    /// All pools are built from the "common" scene holder. The RV pool is complete before
    /// AddIgnoreGift runs, so that call can remove a pending RV item from it.
    /// </summary>
    void InitDressUpItemData(CocoRoleEntity entity)
    {
        TallenorRoleDressSceneHolder tSceneHolder = entity.Dress.GetDressSceneHolder("common");
        //cupid dress up
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Bow);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Wings);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Ornament);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Suit);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Hair);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Suit1);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Glasses);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Tie);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Cupid, EDressupCategory.Suit2);

        //boy dress up
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Tops);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Bottom);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Shoes);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Glasses);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Hat);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Necklace);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Mark, EDressupCategory.Earring);

        //girl dress up
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Tallenor, EDressupCategory.Tops);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Tallenor, EDressupCategory.Bottom);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Tallenor, EDressupCategory.Shoes);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Tallenor, EDressupCategory.Dress);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Tallenor, EDressupCategory.Socks);
        InitDressUpItemDataByCategory(tSceneHolder, GameRoleID.Tallenor, EDressupCategory.Hat);

        InitCupidDressItems(tSceneHolder, EDressupCategory.Bow);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Wings);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Ornament);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Suit);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Hair);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Suit1);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Glasses);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Tie);
        InitCupidDressItems(tSceneHolder, EDressupCategory.Suit2);

        AddIgnoreGift();
    }

    /// <summary>
    /// Applies a pending RV item id saved in the record model, then clears it. If that id was
    /// already in the RV gain list, it was never added to the pool, so AddGainItem leaves things
    /// unchanged and the id is still cleared.
    /// </summary>
    private void AddIgnoreGift()
    {
        if (string.IsNullOrEmpty(RecordStateModel.GetRecordRvItemId))
        {
            return;
        }
        AddGainItem(RecordStateModel.GetRecordRvItemId);
        RecordStateModel.GetRecordRvItemId = string.Empty;
    }

    /// <summary>
    /// Records a lock type for every item. Level-locked items not yet gained go into the category
    /// pool, and non-cupid ones also go into the time-bonus pool. Cupid items locked behind a
    /// rewarded video and not yet gained go into the RV pool.
    /// </summary>
    private void InitDressUpItemDataByCategory(TallenorRoleDressSceneHolder tSceneHolder, GameRoleID roleId, EDressupCategory category)
    {
        if (tSceneHolder == null)
        {
            return;
        }

        var categoryKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(roleId, category);
        if (string.IsNullOrEmpty(categoryKey))
        {
            return;
        }

        List<CocoRoleDressItemHolder> itemList = null;
        tSceneHolder.CategoryItemHolderDic.TryGetValue(categoryKey, out itemList);

        if (itemList == null || itemList.Count == 0)
        {
            return;
        }

        // Skipped items do not advance this index, so the lock config sees positions after
        // exclusion. For items a, an excluded wing and b, a gets index 0 and b gets index 1.
        int itemIndex = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            CocoRoleDressItemHolder itemHolder = itemList[i];
            if (itemHolder == null || itemHolder.id == "cupid_wings_006" || itemHolder.id == "cupid_wings_007" || itemHolder.id == "cupid_hair_007") {
                continue;
            }
            var lockType = GetTallenorLockType(roleId, category, itemIndex);
            m_itemLockTypeDic[itemHolder.id] = lockType;
            if (lockType == CocoLockType.Level && !RecordStateModel.GainCupidDressList.Contains(itemHolder.id))
            {
                CupidLevelGiftDressData data = new CupidLevelGiftDressData(itemHolder);
                string dressUpKey = GetDressUpKey(category, roleId);
                if (!m_dressCategoryItemsDic.ContainsKey(dressUpKey))
                {
                    m_dressCategoryItemsDic.Add(dressUpKey, new List<CupidLevelGiftDataBase>());
                }
                m_dressCategoryItemsDic[dressUpKey].Add(data);

                if (roleId != GameRoleID.Cupid)
                {
                    m_cupidTimeBonusGiftPool.Add(data);
                }
            }

            if (roleId == GameRoleID.Cupid && lockType == CocoLockType.RV && !RecordStateModel.GainCupidRvDressList.Contains(itemHolder.id))
            {
                CupidLevelGiftDressData data = new CupidLevelGiftDressData(itemHolder);
                m_cupidSuitRvPool.Add(data);
            }
            itemIndex++;
        }
    }

    /// <summary>
    /// Lists the displayable cupid items with no lock or gained filtering, using the same three
    /// exclusions as above.
    /// </summary>
    private void InitCupidDressItems(TallenorRoleDressSceneHolder tSceneHolder, EDressupCategory category)
    {
        if (tSceneHolder == null)
        {
            return;
        }

        var categoryKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(GameRoleID.Cupid, category);
        if (string.IsNullOrEmpty(categoryKey))
        {
            return;
        }

        List<CocoRoleDressItemHolder> itemList = null;
        tSceneHolder.CategoryItemHolderDic.TryGetValue(categoryKey, out itemList);

        if (itemList == null || itemList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            CocoRoleDressItemHolder itemHolder = itemList[i];
            if (itemHolder == null || itemHolder.id == "cupid_wings_006" || itemHolder.id == "cupid_wings_007" || itemHolder.id == "cupid_hair_007")
            {
                continue;
            }
            CupidLevelGiftDressData data = new CupidLevelGiftDressData(itemHolder);
            m_cupidDressList.Add(data);
        }
    }
    #endregion

    #region Makeup Item Data
    /// <summary>
    /// Creates a new makeup data set on each call; the InitGameItemData guard means it is built
    /// only once. Boy and girl categories are then scanned.
    /// </summary>
    private void InitMakeUpItemData()
    {
        m_makeupData = new GameMakeupData();
        //Boy
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Hair_Boy, GameRoleID.Mark);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Painting_Boy, GameRoleID.Mark);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Moustache, GameRoleID.Mark);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Beards, GameRoleID.Mark);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.BoyHairColor, GameRoleID.Mark);

        //Girl
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Eyeshadow, GameRoleID.Tallenor);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Lipstick, GameRoleID.Tallenor);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Cheek, GameRoleID.Tallenor);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Painting, GameRoleID.Tallenor);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Hair, GameRoleID.Tallenor);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.GirlHairColor, GameRoleID.Tallenor);
        InitMakeupItemDataByCategory(m_makeupData, TallenorMakeupCategory.Eyeline, GameRoleID.Tallenor);
    }

    /// <summary>
    /// Unlike the dress scan, the loop index i is used as the lock index, so a null entry still
    /// takes a position. Every call here passes Mark or Tallenor, so every Level-locked,
    /// not-yet-gained makeup item also joins the time-bonus pool.
    /// </summary>
    private void InitMakeupItemDataByCategory(GameMakeupData makeUpData, TallenorMakeupCategory category, GameRoleID roleId)
    {
        List<TallenorMakeupItemData> itemList = makeUpData.GetItemList(category);
        if (itemList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            TallenorMakeupItemData itemHolder = itemList[i];
            if (itemHolder == null)
            {
                continue;
            }
            var lockType = GetTallenorLockType(roleId, category, i);
            m_itemLockTypeDic[itemHolder.ID] = lockType;
            if (lockType == CocoLockType.Level && !RecordStateModel.GainCupidDressList.Contains(itemHolder.ID))
            {
                CupidLevelGiftMuData data = new CupidLevelGiftMuData(itemHolder);
                string key = category.ToString();
                if (!m_makeupCategoryItemsDic.ContainsKey(key))
                {
                    m_makeupCategoryItemsDic.Add(key, new List<CupidLevelGiftDataBase>());
                }
                m_makeupCategoryItemsDic[key].Add(data);

                if (roleId != GameRoleID.Cupid)
                {
                    m_cupidTimeBonusGiftPool.Add(data);
                }
            }
        }
    }
    #endregion

    #region Nail Item Data
    /// <summary>
    /// Builds lock types and level pools for the six nail categories, from Shape through Bracelets.
    /// </summary>
    private void InitNailItemData()
    {
        InitNailByCategory(NailCategory.Shape);
        InitNailByCategory(NailCategory.Polish);
        InitNailByCategory(NailCategory.Pattern);
        InitNailByCategory(NailCategory.Rhinestone);
        InitNailByCategory(NailCategory.Ring);
        InitNailByCategory(NailCategory.Bracelets);
    }

    /// <summary>
    /// Walks the category's index range from its start index through its count, inclusive. The
    /// 1-based display number i+1 and the lock index always move together, so with a start of 1 and
    /// a count of 3 the items are numbered 1, 2 and 3 with lock indexes 0, 1 and 2. Lock types are
    /// looked up under the Tallenor role, and nail gifts never join the time-bonus pool.
    /// </summary>
    private void InitNailByCategory(NailCategory category)
    {
        int count = category.GetCount();
        int itemIndex = 0;
        int startIndex = category.GetStartIndex();
        for (int i = 0; startIndex <= count; startIndex++, i++)
        {
            NailItemData data = new NailItemData(category, startIndex, i+1);
            var lockType = GetTallenorLockType(GameRoleID.Tallenor, category, itemIndex);
            itemIndex++;
            m_itemLockTypeDic[data.id] = lockType;
            if (lockType == CocoLockType.Level && !RecordStateModel.GainCupidDressList.Contains(data.id))
            {
                CupidLevelGiftNailData giftData = new CupidLevelGiftNailData(data);
                string key = category.ToString();
                if (!m_nailCategoryItemsDic.ContainsKey(key))
                {
                    m_nailCategoryItemsDic.Add(key, new List<CupidLevelGiftDataBase>());
                }
                m_nailCategoryItemsDic[key].Add(giftData);
            }
        }
    }
    #endregion
}
