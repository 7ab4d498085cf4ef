/*
 * Builds the mission records for a couple of game roles. Random missions draw a gender pairing
 * from a pool, a date scene by difficulty, two generated roles with names, and tasks from the
 * mission config. Tutorial missions read a config entry keyed by a running mission counter. Both
 * paths store the pairing in the shared static _RolesGender before InitMissionPlayerData reads it,
 * and both increment CreateMissionCount only after the data is filled. Purchase checks map
 * lockable scenes to store items, and owning the full version unlocks every scene.
 * DanceAnimationData supplies idle dance clips, returning one pose clip after every two basic
 * clips.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using ZenmeNia;
using Game;
using TabTale;
using System.Linq;
using System;

public class MissionFactory
{
    /// <summary>
    /// Target difficulty used only when god mode and Debug_OpenMissionDufficult are both on.
    /// GetMissionDifficult writes this value minus one into DateGameFinishedTimes, so 25 sets that
    /// count to 24 before the level is read.
    /// </summary>
    public static int Debug_MissionDifficult = 25;
    public static bool Debug_OpenMissionDufficult = false;
    
    /// <summary>
    /// When true, InitMissionPlayerData replaces the pairing chosen by either creation path with
    /// Debug_RolesGender.
    /// </summary>
    public static bool Debug_OpenDesignRolesGender { get; set; }
    public static MissionFactoryRolesGender Debug_RolesGender { get; set; }
    
    /// <summary>
    /// Pairings not yet drawn in the current round. Each draw is removed, and the pool is refilled
    /// with all four pairings only once it is empty, so a pairing cannot repeat within a round of
    /// four random missions.
    /// </summary>
    static List<MissionFactoryRolesGender> m_gendersPool = new List<MissionFactoryRolesGender>();
    /// <summary>
    /// Pairing for the mission currently being built. CreateMissionData and CreateFTUEMissionData
    /// set it, and InitMissionPlayerData reads it, so it must be assigned first. None or any other
    /// unlisted value falls to that method's coin-flip branch.
    /// </summary>
    static MissionFactoryRolesGender _RolesGender = MissionFactoryRolesGender.None;

    // locked scenes that use purchases
    public static readonly List<TallenorSceneID> LockedSceneList = new List<TallenorSceneID>
															            {
                                                                            TallenorSceneID.Kiss, 
                                                                            TallenorSceneID.Spa,                                                                             
																		    TallenorSceneID.Hair
														                };

    // describes scenes that need to be lockedWithPurchase
    public static readonly Dictionary<TallenorSceneID, TallenorStoreID> LockedSceneToStoreIdDic = new Dictionary<TallenorSceneID, TallenorStoreID>
			                                                                                                                    {
                                                                                                                                    {TallenorSceneID.Kiss,          TallenorStoreID.Kiss}, 
                                                                                                                                    {TallenorSceneID.Spa,           TallenorStoreID.Spa}, 
                                                                                                                                    {TallenorSceneID.Hair,          TallenorStoreID.HairSalon},
			                                                                                                                    }; 

    /// <summary>
    /// Returns true only when the full version is not owned, the scene is in LockedSceneList, and
    /// the scene's own store item is not owned. For example, Spa with only the Spa item bought
    /// gives false, and NailSalon gives false because it is not listed.
    /// </summary>
    public static bool CheckIsLockedScene(TallenorSceneID sceneID)
    {
        var globalData = CocoRoot.GetInstance<GameGlobalData>();

        var paidGame = globalData.IsPurchased(TallenorStoreID.FullVersion);
	    if (paidGame) return false;	// paid game so no scene is locked

	    var isLockedScene = LockedSceneList.Contains(sceneID);
        // The dictionary indexer is reached only for listed scenes. Both collections must hold the
        // same scenes, or this lookup throws KeyNotFoundException.
        if (isLockedScene && globalData.IsPurchased(LockedSceneToStoreIdDic[sceneID])) 
            return false;	// scene is locked, but has been purchased

        return isLockedScene;
    }

    /// <summary>
    /// Gets the type of the store id by scene.
    /// </summary>
    /// <returns>The store id by scene type.</returns>
    /// <param name="SceneId">Scene identifier.</param>
    public static TallenorStoreID GetStoreIdBySceneID(TallenorSceneID SceneId)
    {
        // Scenes without a store mapping yield None instead of throwing.
        if (LockedSceneToStoreIdDic.ContainsKey(SceneId))
            return LockedSceneToStoreIdDic[SceneId];
        return TallenorStoreID.None;
    }	
	
    /// <summary>
    /// Random mission path. It returns null without touching the counter when no mission config is
    /// loaded. m_realID takes the counter's value before the increment at the end, so consecutive
    /// calls get consecutive ids.
    /// </summary>
    public static MissionData CreateMissionData(int id)
    {
        var recordStateModel = CocoRoot.GetInstance<GameRecordStateModel>();
        
        var missionConfig = Singleton<CupidLevelControl>.GetInstance().MissionConfig;
        if (missionConfig == null)
        {            
            return null;
        }
        //----------------create a new MissionData------------

        _RolesGender = RandomRoleGender();

        var missionData = new MissionData();
        //init DateGameMissionData
        missionData.dateGameMissionData = RandomDateScene(GetMissionDifficult());

        // This call must follow RandomRoleGender, because it reads _RolesGender. Player 0's gender
        // then selects the task list, and player 0's dressup data fills the dressed list.
        var playerData = InitMissionPlayerData();
	    // The locked-scene count from CheckSceneCount is reduced to a flag: any result of one or
	    // more passes true to GetRandomTaskList.
	    var lockedSceneCount = Singleton<MissionController>.GetInstance().CheckSceneCount(LockedSceneList);
	    var missionTaskList = missionConfig.GetRandomTaskList(playerData[0].PlayerIsGirl(), missionData.dateGameMissionData.sceneData.sceneID, lockedSceneCount >= 1);

        missionData.m_id = id;
        missionData.m_realID = recordStateModel.CreateMissionCount;

        missionData.m_taskDatas = missionTaskList;

        missionData.m_players = playerData;

        // Every new mission, random or tutorial, starts with a heart value of 100.
        missionData.m_heart = 100;
        missionData.m_problem = String.Empty;

        missionData.m_dressedList = new List<string>();
        // A new list receives player 0's dressup entries, so adding or removing entries in
        // m_dressedList leaves the role record's list unchanged.
        missionData.m_dressedList.AddRange(playerData[0].RoleDB.dressupData);
        // The counter is bumped last, so an early null return leaves it as it was.
        recordStateModel.CreateMissionCount++;
		
        return missionData;
    }

    /// <summary>
    /// Picks one pairing from the pool and removes it, so the four pairings rotate before any
    /// repeats.
    /// </summary>
    static MissionFactoryRolesGender RandomRoleGender()
    {
        InitGenderPool();

        var gender = m_gendersPool.GetRandomItem();
        m_gendersPool.Remove(gender);

        return gender;
    }

    static void InitGenderPool()
    {
        // Guards against the pool having been set to null, then refills it only when every pairing
        // has been used.
        if (m_gendersPool == null)
        {
            m_gendersPool = new List<MissionFactoryRolesGender>();
        }

        if (m_gendersPool.Count == 0)
        {
            m_gendersPool.Add(MissionFactoryRolesGender.BoyBoy);
            m_gendersPool.Add(MissionFactoryRolesGender.GirlBoy);
            m_gendersPool.Add(MissionFactoryRolesGender.GirlGirl);
            m_gendersPool.Add(MissionFactoryRolesGender.BoyGirl);
        }
    }
	
    /// <summary>
    /// Tutorial path. Until the first task is complete, the counter is forced to 1, so the config
    /// entry with id 1 is used and each successful call moves on to the next id. It returns null
    /// when the config or the entry for the current count is missing, and the counter does not
    /// advance in that case.
    /// </summary>
    public static MissionData CreateFTUEMissionData(int id)
    {
        var recordStateModel = CocoRoot.GetInstance<GameRecordStateModel>();

        if (!recordStateModel.IsFirstTaskComplete)
            recordStateModel.CreateMissionCount = 1;

        var missionConfig = Singleton<CupidLevelControl>.GetInstance().MissionConfig;
        if (missionConfig == null)
        {            
            return null;
        }

        var missionConfigData = missionConfig.GetMissionConfigDataByID(recordStateModel.CreateMissionCount);

        if (missionConfigData == null)
        {
            return null;
        }
        
        var missionData = new MissionData();

        // Only the exact, case-sensitive value "Girl" gives GirlBoy. Any other value, including
        // null, gives BoyGirl.
        if (missionConfigData.gender == "Girl")
        {
            _RolesGender = MissionFactoryRolesGender.GirlBoy;
        }
        else
        {
            _RolesGender = MissionFactoryRolesGender.BoyGirl;
        }

        var playerData = InitMissionPlayerData();

        // Config names overwrite the generated ones, so couples must hold at least two entries.
        playerData[0].RoleDB.name = missionConfigData.couples[0];
        playerData[1].RoleDB.name = missionConfigData.couples[1];

        var missionTaskList = missionConfigData.GetTaskDataList();

        missionData.m_id = id;
        missionData.m_realID = missionConfigData.id;

        missionData.m_taskDatas = missionTaskList;

        missionData.m_players = playerData;

        missionData.m_heart = 100;

        // The date scene and observers are fixed by the config entry, whereas the random path
        // passes TallenorSceneID.None.
        missionData.dateGameMissionData = DesignDateScene(GetMissionDifficult(), missionConfigData.DateSceneID, missionConfigData.ObserverTypes);


        missionData.m_problem = missionConfigData.decription;

        missionData.m_dressedList = new List<string>();

        missionData.m_dressedList.AddRange(playerData[0].RoleDB.dressupData);

        recordStateModel.CreateMissionCount++;

        return missionData;
    }

    /// <summary>
    /// In god mode with the debug flag set, this changes the record's DateGameFinishedTimes itself,
    /// not only the returned value, before the level is read from CupidLevelControl.
    /// </summary>
    public static int GetMissionDifficult()
    {
        if (CocoDebugSettingsData.Instance.IsGodModeEnabled && Debug_OpenMissionDufficult)
        {
            var record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.DateGameFinishedTimes = Debug_MissionDifficult - 1;
        }

        var diff = Singleton<CupidLevelControl>.GetInstance().GetMissionLevel();
        return diff;
    }

    /// <summary>
    /// Always builds exactly two players. The first-named gender is placed at index 0, so BoyGirl
    /// puts Mark first. The names array must have at least two entries.
    /// </summary>
    static List<MissionPlayerData> InitMissionPlayerData()
    {
        MissionPlayerData[] datas = new MissionPlayerData[2];
        
        // This override runs after both creators have set _RolesGender, so in debug it always
        // wins.
        if (Debug_OpenDesignRolesGender)
        {
            _RolesGender = Debug_RolesGender;
        }
        string[] names;

        switch (_RolesGender)
        {
            case MissionFactoryRolesGender.BoyBoy:
                names = Singleton<CupidLevelControl>.GetInstance().CouplesNameConfig.GetBoyCouplesName();
                datas[0] = CreateMissionPlayerData(GameRoleID.Mark);
                datas[1] = CreateMissionPlayerData(GameRoleID.Mark);
                break;
            case MissionFactoryRolesGender.GirlGirl:
                names = Singleton<CupidLevelControl>.GetInstance().CouplesNameConfig.GetGirlCouplesName();
                datas[0] = CreateMissionPlayerData(GameRoleID.Tallenor);
                datas[1] = CreateMissionPlayerData(GameRoleID.Tallenor);
                break;
            case MissionFactoryRolesGender.BoyGirl:
                // For mixed pairings, the role of player 0 is passed to the name lookup.
                names = Singleton<CupidLevelControl>.GetInstance().CouplesNameConfig.GetNormalCouplesName(GameRoleID.Mark);
                datas[0] = CreateMissionPlayerData(GameRoleID.Mark);
                datas[1] = CreateMissionPlayerData(GameRoleID.Tallenor);
                break;
            case MissionFactoryRolesGender.GirlBoy:
                names = Singleton<CupidLevelControl>.GetInstance().CouplesNameConfig.GetNormalCouplesName(GameRoleID.Tallenor);
                datas[0] = CreateMissionPlayerData(GameRoleID.Tallenor);
                datas[1] = CreateMissionPlayerData(GameRoleID.Mark);
                break;
            default:
                // For None or any unlisted value, a roll above 0.5 gives the GirlBoy layout, and
                // otherwise the BoyGirl layout.
                var rand = UnityEngine.Random.RandomRange(0f, 1f);
                if (rand > 0.5f)
                {
                    names = Singleton<CupidLevelControl>.GetInstance().CouplesNameConfig.GetNormalCouplesName(GameRoleID.Tallenor);
                    datas[0] = CreateMissionPlayerData(GameRoleID.Tallenor);
                    datas[1] = CreateMissionPlayerData(GameRoleID.Mark);
                }
                else
                {
                    names = Singleton<CupidLevelControl>.GetInstance().CouplesNameConfig.GetNormalCouplesName(GameRoleID.Mark);
                    datas[0] = CreateMissionPlayerData(GameRoleID.Mark);
                    datas[1] = CreateMissionPlayerData(GameRoleID.Tallenor);
                }
                break;
        }

        datas[0].RoleDB.name = names[0];
        datas[1].RoleDB.name = names[1];

        return datas.ToList();
    }
	


    /// <summary>
    /// Each call asks RandomRoleDB separately, so a same-gender pair gets two independently
    /// generated role records.
    /// </summary>
    static MissionPlayerData CreateMissionPlayerData(GameRoleID pRoleID)
    {
        return new MissionPlayerData()
        {
            m_playerDB = GameRoleDB.RandomRoleDB(pRoleID)
        };
    }


    /// <summary>
    /// Collects scene ids strictly between the two basic-scene markers, dropping Spa and NailSalon
    /// when the main role is not a girl. It then draws three tasks and sorts them so tasks without
    /// child tasks come ahead of those with one.
    /// </summary>
    static List<TaskData> InitTaskData(bool pIsGirl, string mainRoleName)
    {
        TaskData[] datas = new TaskData[3];
        List<TallenorSceneID> idList = new List<TallenorSceneID>();

        for (TallenorSceneID sceneID = TallenorSceneID.BasicSceneStart; sceneID < TallenorSceneID.BasicSceneEnd; sceneID++)
        {
            if (sceneID == TallenorSceneID.BasicSceneStart || sceneID == TallenorSceneID.BasicSceneEnd)
            {
                continue;
            }

            if (!pIsGirl && (sceneID == TallenorSceneID.Spa || sceneID == TallenorSceneID.NailSalon))
            {
                continue;
            }

            idList.Add(sceneID);
        }

        // m_childTaskCount is static and shared with InitFTUETasks, so it is reset here, before
        // each batch, to give every batch its own limit of two child tasks.
        m_childTaskCount = 0;
        for (int i = 0; i < datas.Length; i++)
        {
            datas[i] = CreateTaskData(idList, mainRoleName, pIsGirl);
        }

        List<TaskData> list = datas.ToList();

        list.Sort((TaskData data1, TaskData data2) =>
        {
            if (!data1.HasChildTask && !data2.HasChildTask)
            {
                return -1;
            }
            if (!data1.HasChildTask && data2.HasChildTask)
            {
                return -1;
            }
            if (data1.HasChildTask && !data2.HasChildTask)
            {
                return 1;
            }
            if (data1.HasChildTask && data2.HasChildTask)
            {
                return 0;
            }
            return 0;
        });

        return list;
    }


    /// <summary>
    /// Counts child tasks granted in the current batch, and CreateTaskData caps this at two.
    /// </summary>
    static int m_childTaskCount = 0;
    

    /// <summary>
    /// Picks a scene from the list, may attach a child task, then removes the scene from the list
    /// so later draws in the same batch cannot reuse it.
    /// </summary>
    static TaskData CreateTaskData(List<TallenorSceneID> list, string mainRoleName, bool mainRoleIsGirl)
    {
        int index = UnityEngine.Random.Range(0, list.Count - 1);
        TallenorSceneID sceneID = list[index];
        TaskData data = new TaskData();		
		
        List<string> itemList = null;
        string childProblem = string.Empty;

        // A child task is attempted only while fewer than two have been granted in this batch.
        if (m_childTaskCount < 2)
        {
            childProblem = CreateRandomChildTask(sceneID, mainRoleName, mainRoleIsGirl, out itemList);
        }

        // The counter rises only when a problem text was actually produced, so a failed coin flip
        // does not use up the limit.
        if (!string.IsNullOrEmpty(childProblem))
        {
            m_childTaskCount++;
        }

        // itemList stays null and childProblem stays empty when no child task was created.
        data.ResetData(sceneID.ToString(), sceneID, mainRoleIsGirl, itemList, childProblem, null);
        list.Remove(sceneID);

        return data;
    }

    static string InitRandomProblem()
    {
        return "Hi,I'm mission!";
    }


    static DateGameMissionData RandomDateScene(int pDifficult)
    {
        return DateGameMissionData.GetMissionData(pDifficult, TallenorSceneID.None);
    }

    static DateGameMissionData DesignDateScene(int pDifficult, TallenorSceneID pSceneId, params ObserverType[] pObservers)
    {
        return DateGameMissionData.GetMissionData(pDifficult, pSceneId, pObservers);
    }
	
    /// <summary>
    /// A child task appears only when the roll is below 0.5 and the scene is DressUp, Makeup or
    /// NailSalon. Every other case returns an empty string with a null item list.
    /// </summary>
    static string CreateRandomChildTask(TallenorSceneID sceneID, string roleName, bool girl, out List<string> itemList)
    {
        float rand = UnityEngine.Random.Range(0f, 1f);

        itemList = null;

        if (rand < 0.5f)
        {
            switch (sceneID)
            {
                case TallenorSceneID.DressUp:
                    return RandomDressUpItemList(roleName, girl, out itemList);
                case TallenorSceneID.Makeup:
                    return RandomMakeupItemList(roleName, girl, out itemList);                
                case TallenorSceneID.NailSalon:
                    return RandomNailSalonItemList(roleName, out itemList);

            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Fills five fixed top item ids chosen by the girl flag and returns the problem text for the
    /// dress-up child task.
    /// </summary>
    static string RandomDressUpItemList(string name, bool girl, out List<string> itemList)
    {
        itemList = new List<string>();
        itemList.Clear();

        if (!girl)
        {
            itemList.Add("boy_top_001");
            itemList.Add("boy_top_002");
            itemList.Add("boy_top_005");
            itemList.Add("boy_top_004");
            itemList.Add("boy_top_008");
        }
        else
        {
            itemList.Add("girl_top_001");
            itemList.Add("girl_top_002");
            itemList.Add("girl_top_005");
            itemList.Add("girl_top_004");
            itemList.Add("girl_top_008");
        }

        return string.Format("task test!!(suit)", name);
    }


    /// <summary>
    /// Boys get five moustache ids and girls get five eyeshadow ids.
    /// </summary>
    static string RandomMakeupItemList(string name, bool girl, out List<string> itemList)
    {
        itemList = new List<string>();        
        itemList.Clear();

        if (!girl)
        {
            itemList.Add("Moustache_001");
            itemList.Add("Moustache_002");
            itemList.Add("Moustache_003");
            itemList.Add("Moustache_004");
            itemList.Add("Moustache_005");
        }
        else
        {
            itemList.Add("Eyeshadow_003");
            itemList.Add("Eyeshadow_001");
            itemList.Add("Eyeshadow_002");
            itemList.Add("Eyeshadow_004");
            itemList.Add("Eyeshadow_005");
        }

        return string.Format("task test!!(moustache or eyeshadow)", name);
    }    

    /// <summary>
    /// Builds five ring item names. The D3 format pads the number to three digits, so 1 becomes
    /// "Nail Salon_Ring_001", and the last name is "Nail Salon_Ring_005".
    /// </summary>
    static string RandomNailSalonItemList(string name, out List<string> itemList)
    {
        itemList = new List<string>();
        itemList.Clear();


        itemList.Add(string.Format("Nail Salon_{0}_{1:D3}", NailCategory.Ring.ToString(), 1));
        itemList.Add(string.Format("Nail Salon_{0}_{1:D3}", NailCategory.Ring.ToString(), 2));
        itemList.Add(string.Format("Nail Salon_{0}_{1:D3}", NailCategory.Ring.ToString(), 3));
        itemList.Add(string.Format("Nail Salon_{0}_{1:D3}", NailCategory.Ring.ToString(), 4));
        itemList.Add(string.Format("Nail Salon_{0}_{1:D3}", NailCategory.Ring.ToString(), 5));

        return string.Format("task test!!(nail)", name);
    }

    static string RandomMissionProblem()
    {
        return "Test mission problem";
    }

    /// <summary>
    /// Uses the fixed scenes Spa, DressUp and Kiss, with the same child-task limit as random
    /// batches, then orders the tasks by Getpriority.
    /// </summary>
    static List<TaskData> InitFTUETasks(bool pIsGirl, string mainRoleName)
    {
        TaskData[] datas = new TaskData[3];
        List<TallenorSceneID> idList = new List<TallenorSceneID>();

        idList.Add(TallenorSceneID.Spa);
        idList.Add(TallenorSceneID.DressUp);
        idList.Add(TallenorSceneID.Kiss);

        m_childTaskCount = 0;
        for (int i = 0; i < datas.Length; i++)
        {
            datas[i] = CreateTaskData(idList, mainRoleName, pIsGirl);
        }

        // These marks apply to the first two tasks in draw order, before sorting, so which scenes
        // receive them depends on the draw.
        for (int i = 0; i < 2; i++)
        {
            datas[i].SetTaskComplete(false);
        }

        List<TaskData> list = datas.ToList();

        // Because lower priority values sort first, the result is ordered Spa, DressUp, Kiss.
        list.Sort((TaskData data1, TaskData data2) =>
        {
            var scene1 = Getpriority(data1.SceneID);
            var scene2 = Getpriority(data2.SceneID);
            if (scene1 < scene2) { return -1; }
            return scene1.CompareTo(scene2);
        });

        return list;
    }


    /// <summary>
    /// Spa is 0, DressUp is 1 and Kiss is 2. Every other scene shares priority 3.
    /// </summary>
    static int Getpriority(TallenorSceneID scene)
    {
        if (scene == TallenorSceneID.Spa) return 0;
        if (scene == TallenorSceneID.DressUp) return 1;
        if (scene == TallenorSceneID.Kiss) return 2;
        return 3;
    }
}



/// <summary>
/// Plain public field holder that derives from LitJson's JsonData and has no logic of its own.
/// </summary>
public class RandomCategoryInfo : JsonData
{
    public string scene_id;
    public string gender;
    public string category;
    public string text;
    public int random_color; 
    public int rv_category;
}
/// <summary>
/// Supplies dance clips for a girl or boy role. The constructor fills the basic and pose lists from
/// AnimationConfig according to the flag.
/// </summary>
public class DanceAnimationData : ISceneAnimationData
{
    List<CCAnimationData> m_basicData;
    public List<CCAnimationData> m_PoseData;
    /// <summary>
    /// Number of basic clips still to be returned before the next pose clip.
    /// </summary>
    int random_count = 2;

    public DanceAnimationData(bool pIsGirl)
    {
        if (pIsGirl)
        {
            SetGirlAnim();
        }
        else
        {
            SetBoyAnim();
        }
    }

    void SetGirlAnim()
    {
        m_basicData = new List<CCAnimationData>
                                {
                                    AnimationConfig.DANCE_STANDBY_PLAYER
                                };

        m_PoseData = new List<CCAnimationData>
                                {
                                    AnimationConfig.DANCE_STANDBY_PLAYER
                                }; 
    }

    void SetBoyAnim()
    {
        m_basicData = new List<CCAnimationData>
                                {
                                    AnimationConfig.DANCE_STANDBY_PLAYER01
                                };

        m_PoseData = new List<CCAnimationData>
                                {
                                    AnimationConfig.DANCE_STANDBY_PLAYER01
                                };
    }

    /// <summary>
    /// Starting from 2, calls return basic, basic, then pose, after which the count resets and the
    /// cycle repeats. The pose is always element 0 of m_PoseData.
    /// </summary>
    public CCAnimationData GetNextAnimData()
    {
        int index = 0;
        if (random_count <= 0)
        {
            random_count = 2;
            return m_PoseData[index];
        }
        else
        {
            random_count--;
            // The integer Range excludes its upper bound, so the index covers every element of
            // m_basicData. With the single clip set up here, it is always 0.
            index = UnityEngine.Random.Range(0, m_basicData.Count);
            return m_basicData[index];
        }
    }
}
