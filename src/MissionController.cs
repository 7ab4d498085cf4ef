/*
 * Holds up to three mission slots as a list whose empty slots are null, plus a per-slot countdown
 * that is mirrored into PlayerPrefs. Init restores the slots and selection from the record state,
 * or starts with three empty slots and selection 0. HandleCreateMission fills the first empty slot
 * and HandleMissionComplete clears the selected one. SaveMission writes the list back to the
 * record state. Update, driven from outside, counts the timers down and disposes gold missions
 * whose time has run out. The selected index is matched against mission IDs in lookups, and new
 * missions are built from their slot index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class MissionController : Singleton<MissionController>
{
    private List<MissionData> m_missionDataArr;

    /// <summary>
    /// -1 means nothing is selected; DeleteMission sets it when no slot is filled, and
    /// SaveMission(id) then takes the next created mission's id.
    /// </summary>
    private int m_curSelectMissionIndex = -1;
    public int CurSelectMissionIndex
    {
        get { return m_curSelectMissionIndex; }
    }

    private const int MISSION_MAX_COUNT = 3;
    private const int BASE_SELECT_MISSION_ID = 0;

    /// <summary>
    /// Formatted with the slot index, e.g. slot 2 uses "Mission_2".
    /// </summary>
    private const string MISSION_PRE_KEY = "Mission_{0}";

    //mission destroy seconds ( 30*60s = 30min ).
    private const int MISSION_DESTROY_SECONDS = 1800;

    [Inject]
    public Game.GameGlobalData globalData{set;get;}

    /// <summary>
    /// Falls back to Tallenor when there is no mission at all.
    /// </summary>
    public Game.GameRoleID MainRoleID
    {
        get
        {
            var data = GetCurMissionData();
            if(data != null)
            {
                var entity = data.GetMainEntity();
                return entity.roleID;
            }
            return Game.GameRoleID.Tallenor;
        }
    }

    public override void Init()
    {
        // GetInstance creates and initialises the level control singleton if it does not exist
        // yet.
        var data = Singleton<CupidLevelControl>.GetInstance();
        var recordState = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        if (recordState != null && recordState.MissionDatas != null)
        {
            m_missionDataArr = recordState.MissionDatas;
            m_curSelectMissionIndex = recordState.CurMissionID;
        }
        else
        {
            m_missionDataArr = new List<MissionData>();
            for (int i = 0; i < MISSION_MAX_COUNT; ++i)
                m_missionDataArr.Add(null);

            m_curSelectMissionIndex = BASE_SELECT_MISSION_ID;
        }

        // Timers are always read from PlayerPrefs, even when the slots came from the record state;
        // a missing key reads as 0.
        m_missionTimes = new int[MISSION_MAX_COUNT];
        for(int i=0;i<MISSION_MAX_COUNT;i++)
        {
            m_missionTimes[i] = PlayerPrefs.GetInt(GetPlayerPrefsKey(i));
        }
	}
    private string GetPlayerPrefsKey(int i)
    {
        return string.Format(MISSION_PRE_KEY, i);
    }

    protected override void AddListener()
    {
        base.AddListener();
    }

    protected override void RemoveListener()
    {
        base.RemoveListener();
    }

    public MissionData InitMissionDataByID(int id)
    {
        var gameRecordStateModel = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        // While CreateMissionCount is 9 or less, the FTUE factory is used; from 10 on, the regular
        // one.
        if (gameRecordStateModel.CreateMissionCount <= 9)//前九关为新手引导关，需重置关卡难度
            return MissionFactory.CreateFTUEMissionData(id);
        else
            return MissionFactory.CreateMissionData(id);
    }

    //返回以前的布娃娃的名字（包括游戏玩家名字和随机的名字）
    public List<string> GetMissionCouplesName()
    {
        // Adds two names per filled slot, main entity first; empty slots add nothing, so the list
        // holds 0 to 6 names.
        var names = new List<string>();
        for(int i = 0;i < m_missionDataArr.Count;++i)
        {
            var data = m_missionDataArr[i];
            if (data == null) continue;
            names.Add(data.GetMainEntity().name);
            names.Add(data.GetSecondEntity().name);
        }
        return names;
    }

    public MissionData GetCurMissionData()
    {
        var missionData = GetMissionDataByID(m_curSelectMissionIndex);
        return missionData;
    }

    public string GetTimeCountText(int missionID)
    {
        if (missionID < m_missionTimes.Length)
        {
            var seconds = m_missionTimes[missionID];
            // Clamped to 0..1800 before formatting, e.g. 754 gives "12:34" and any negative
            // counter gives "00:00"; an id past the timer array also gives "00:00".
            seconds = Mathf.Clamp(seconds, 0, MISSION_DESTROY_SECONDS);
            int min = seconds / 60;
            int sec = seconds % 60;
            return string.Format("{0:D2}:{1:D2}", min, sec);
        }
        return "00:00";
    }

    /// <summary>
    /// 如果当前Index位置没有任务数据就创建一个新的；useless
    /// </summary>
    /// <returns></returns>
    public MissionData GetCurMissionDataWithoutNull()
    {
        var missionData = GetMissionDataByID(m_curSelectMissionIndex);
        if (missionData == null)
        {
            HandleCreateMission();
            missionData = GetMissionDataByID(m_curSelectMissionIndex);
        }
        return missionData;
    }

    /// <summary>
    /// Matches by ID first; if nothing matches, it falls back to the first filled slot. A -1 or
    /// stale id therefore still yields a mission while any slot is filled, and null only when all
    /// are empty.
    /// </summary>
    public MissionData GetMissionDataByID(int id)
    {
        for (int i = 0; i < m_missionDataArr.Count; ++i)
        {
            if (m_missionDataArr[i] != null && m_missionDataArr[i].ID == id)
                return m_missionDataArr[i];
        }
        for (int i = 0; i < m_missionDataArr.Count; ++i)
        {
            if (m_missionDataArr[i] != null)
                return m_missionDataArr[i];
        }
        return null;
    }

    public List<MissionData> GetMissionDatas()
    {
        return m_missionDataArr;
    }

    public int GetMissionCount()
    {
        int count = 0;
        for (int i = 0; i < m_missionDataArr.Count; i++)
        {
            if (m_missionDataArr[i] != null)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the first empty slot, or 0 when all are full, which looks the same as an empty slot
    /// 0; CheckTaskIsFull tells the two apart.
    /// </summary>
    public int GetNeedAddMissionIndex()
    {
        for (int i = 0; i < m_missionDataArr.Count; i++)
        {
            if (m_missionDataArr[i] == null)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// 判断任务列表是否已满
    /// </summary>
    /// <returns></returns>
    public bool CheckTaskIsFull()
    {
        //任务列表已满
        bool isFull = true;

        for (int i = 0; i < m_missionDataArr.Count; i++)
        {
            if (m_missionDataArr[i] == null)
            {
                isFull = false;
                break;
            }
        }
        return isFull;
    }

    //修改当前ID
    public void OnSelectMissionIndex(int index)
    {
        // Accepted only for an in-range, filled slot; anything else selects 0 even if slot 0 is
        // empty, and lookups then fall back to the first filled slot.
        if (index >= 0 && index < MISSION_MAX_COUNT && m_missionDataArr[index] != null)
            m_curSelectMissionIndex = index;
        else 
            m_curSelectMissionIndex = BASE_SELECT_MISSION_ID;
    }

    //处理任务完成之后的逻辑
    public void HandleMissionComplete()
    {
        //add bouns exp
        Singleton<CupidLevelControl>.GetInstance().CompeleteMission(ECompeleteMissionType.BounsExp, Game.TallenorSceneID.None, false);
        // The second report passes HasGoldMission, which reads the current mission, so it has to
        // run before DeleteMission removes that mission.
        Singleton<CupidLevelControl>.GetInstance().CompeleteMission(ECompeleteMissionType.Mission, Game.TallenorSceneID.None, HasGoldMission());
        DeleteMission();
        // Flag left set for other code to read and reset.
        m_needAnim = true;
    }

    public bool HasGoldMission()
    {
        var missionData = GetCurMissionData();
        if(missionData != null)
            return missionData.IsGoldMission();
        return false;
    }

    public void HandleMissionFailed()
    {
        var missionData = GetMissionDataByID(m_curSelectMissionIndex);
        if (missionData != null)
        {
        }
        // Failure keeps the mission in place; only the last-kiss-failed flag is set and the list
        // saved.
        Game.GameRecordStateModel recordState = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        if (recordState != null)
        {
            recordState.LastKissFail = true;
        }
        SaveMission();
    }

    //检查任务是否还含有未解锁的场景
    public bool CheckHasLockScene(int missionID)
    {
        for (int i = 0; i < m_missionDataArr.Count; ++i)
        {
            // Only the slot whose ID matches is checked, with no fallback to other slots.
            if (m_missionDataArr[i] != null && m_missionDataArr[i].ID == missionID && m_missionDataArr[i].CheckHasLockScene())
                return true;
        }
        return false;
    }

    //捡出当前任务中还没有被解锁的场景的个数
    public int CheckSceneCount(List<Game.TallenorSceneID> lockedSceneIds)
    {
        // Counts missions, not tasks: a mission counts once if any of its tasks is in a locked
        // scene, thanks to the break. E.g. three missions, two with such a task, gives 2.
        int sceneCount = 0;
        for (int i = 0; i < m_missionDataArr.Count; i++)
        {
            if (m_missionDataArr[i] != null)
            {
                var tasklist = m_missionDataArr[i].m_taskDatas;
                for (int n = 0; n < tasklist.Count; n++)
                {
                    if (lockedSceneIds.Contains(tasklist[n].m_sceneID))
                    {
                        sceneCount++;
                        break;
                    }
                }
            }
        }
        return sceneCount;
    }

    public void DisposeFirstMissionInFirstTask()
    {
        var recordState = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        // Only before the first task is complete, every slot is disposed and emptied; the
        // selection and the record state are left untouched here.
        if (!recordState.IsFirstTaskComplete)
        {
            var missionDatas = Singleton<MissionController>.GetInstance().GetMissionDatas();
            for (int i = 0; i < missionDatas.Count; i++)
            {
                if (missionDatas[i] != null)
                {
                    missionDatas[i].Dispose();
                    missionDatas[i] = null;
                }
            }
        }
    }

    //删除当前娃娃关系
    private void DeleteMission()
    {
        // Removes the selected mission by reference, then moves the selection to the ID of the
        // first remaining mission, or -1. E.g. slots [id0, empty, id2] after completing id0 select
        // 2. SaveMission only writes CurMissionID when the selection is -1 and a real id is given,
        // so it is not updated here.
        var data = GetMissionDataByID(m_curSelectMissionIndex);
        if (data != null)
        {
            for (int i = 0; i < m_missionDataArr.Count; i++)
            {
                if (m_missionDataArr[i] == data)
                {
                    data.Dispose();
                    m_missionDataArr[i] = null;
                    break;
                }
            }
        }
        m_curSelectMissionIndex = -1;
        for (int i = 0; i < m_missionDataArr.Count; ++i)
        {
            if (m_missionDataArr[i] != null)
            {
                m_curSelectMissionIndex = m_missionDataArr[i].ID;
                break;
            }
        }
        SaveMission(m_curSelectMissionIndex);
    }

    //创建新的任务
    public int HandleCreateMission()
    {
        // Fills only the first empty slot. A gold mission starts its timer at 1800, saved to
        // PlayerPrefs; other slots keep their old counters. Returns -1 when every slot is full,
        // and the list is still saved.
        int id = -1;
        for (int i = 0; i < m_missionDataArr.Count; i++)
        {
            if (m_missionDataArr[i] == null)
            {
                m_missionDataArr[i] = InitMissionDataByID(i);
                id = m_missionDataArr[i].ID;
                if (m_missionDataArr[i].IsGoldMission())
                {
                    m_missionTimes[i] = MISSION_DESTROY_SECONDS;
                    PlayerPrefs.SetInt(GetPlayerPrefsKey(i), m_missionTimes[i]);
                }
                break;
            }
        }
        // After DeleteMission left the selection at -1, this selects the new mission and records
        // it as CurMissionID.
        SaveMission(id);
        return id;
    }
    public float GetMissionTimeProgress(int missionId)
    {
        if (missionId < m_missionTimes.Length)
        {
            // Ratio of remaining time, e.g. 900 gives 0.5. It is not clamped, so a counter below
            // zero gives a negative value.
            return (float)m_missionTimes[missionId] / (float)MISSION_DESTROY_SECONDS;
        }
        return 0;
    }
    /// <summary>
    /// Indexed by slot; Update lowers the counters with no floor, so they can go below zero.
    /// </summary>
    private int[] m_missionTimes;
    public bool m_autoShowMissionPopup = false;
    public bool m_needAnim = false;
    /// <summary>
    /// Called with the disposed mission's ID, and only while the map scene is current.
    /// </summary>
    public static Action<int> OnFreshMissionButton;
    /// <summary>
    /// Each call subtracts one from the counters and writes them to PlayerPrefs. On the map every
    /// counter runs, and gold disposal happens only while the mission popup is not enabled. In
    /// scenes ordered after Map, the counter at the selected index is paused and disposal always
    /// runs. Scenes ordered before Map change nothing.
    /// </summary>
    public void Update(bool missionPopupEnableState)
    {
        var gameGlobalData = ZenmeNia.CocoRoot.GetInstance<Game.GameGlobalData>();
        if(gameGlobalData == null) return;

        if (gameGlobalData.CurSceneID == Game.TallenorSceneID.Map)
        {
            for (int i = 0; i < m_missionTimes.Length; i++)
            {
                m_missionTimes[i]--;
                PlayerPrefs.SetInt(GetPlayerPrefsKey(i), m_missionTimes[i]);
            }
            if (!missionPopupEnableState)
            {
                DisposeGoldMission();
            }
        }
        else if (gameGlobalData.CurSceneID > Game.TallenorSceneID.Map)
        {
            for (int i = 0; i < m_missionTimes.Length; i++)
            {
                if (i == m_curSelectMissionIndex) continue;
                m_missionTimes[i]--;
                PlayerPrefs.SetInt(GetPlayerPrefsKey(i), m_missionTimes[i]);
            }
            DisposeGoldMission();
        }
    }

    private void DisposeGoldMission()
    {
        var data = ZenmeNia.CocoRoot.GetInstance<Game.GameGlobalData>();
        for (int i = 0; i < m_missionDataArr.Count; i++)
        {
            // Requires a gold mission with its time bar active and a counter below zero, i.e. one
            // call after reaching 0.
            if (m_missionDataArr[i] != null && m_missionDataArr[i].IsGoldMission() && m_missionDataArr[i].CheckTimeBarActive() && m_missionTimes[i] < 0)
            {
                var id = m_missionDataArr[i].ID;
                m_missionDataArr[i].Dispose();
                m_missionDataArr[i] = null;

                if (data.CurSceneID == Game.TallenorSceneID.Map && OnFreshMissionButton != null)
                {
                    OnFreshMissionButton(id);
                }
                // Saves after each disposal; the selection is not moved, so lookups rely on the
                // fallback to the first filled slot.
                SaveMission();
            }
        }
    }

    /// <summary>
    /// Besides saving the list, selects the given id, but only when nothing is selected and the id
    /// is not -1.
    /// </summary>
    private void SaveMission(int id)
    {
        Game.GameRecordStateModel recordState = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        recordState.MissionDatas = m_missionDataArr;
        if (m_curSelectMissionIndex == -1 && id != -1)
        {
            m_curSelectMissionIndex = id;
            recordState.CurMissionID = id;
        }
    }

    public void SaveMission()
    {
        Game.GameRecordStateModel recordState = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        recordState.MissionDatas = m_missionDataArr;
    }

    public void HandleTaskComplete(Game.TallenorSceneID sceneID)
    {
        var missionData = GetCurMissionData();
        if (missionData != null && missionData.m_taskDatas != null)
        {
            for (int i = 0; i < missionData.m_taskDatas.Count; i++)
            {
                if (missionData.m_taskDatas[i].m_sceneID == sceneID)
                {
                    // Only the first task in the current mission's scene is marked complete, and
                    // the list is saved whether or not one was found.
                    missionData.m_taskDatas[i].SetTaskComplete(false);
                    break;
                }
            }
        }
        SaveMission(m_curSelectMissionIndex);
    }

    public void OnClickNextButton()
    {
        m_autoShowMissionPopup = false;
        var data = GetCurMissionData();
        var gameData = ZenmeNia.CocoRoot.GetInstance<Game.GameGlobalData>();
        // Goes back to the map when there is no mission or the current scene is not part of it.
        // Otherwise it enters the next Accepted task's scene, or the map with the auto-popup flag
        // set once none remain.
        if (data == null || !data.CheckHasTask(gameData.CurSceneID))
        {
            ZenmeNia.CocoMainController.EnterScene(Game.TallenorSceneID.Map);
            return;
        }
        var task = GetNextTask();
        if (task == null)
        {
            m_autoShowMissionPopup = true;
            ZenmeNia.CocoMainController.EnterScene(Game.TallenorSceneID.Map);
        }
        else
        {
            ZenmeNia.CocoMainController.EnterScene(task.m_sceneID);
        }
    }

    private TaskData GetNextTask()
    {
        // Returns null when there is no mission or no task is still Accepted.
        var missionData = GetCurMissionData();
        if (missionData == null)
            return null;
        TaskData nextTaskData = null;
        // Tasks are taken in list order, and the first still in Accepted wins.
        for (int i = 0; i < missionData.m_taskDatas.Count; i++)
        {
            if (missionData.m_taskDatas[i].CompleteState == ETaskCompleteState.Accepted)
            {
                nextTaskData = missionData.m_taskDatas[i];
                break;
            }
        }
        return nextTaskData;
    }
}
