/*
 * Holds one mission: two player slots, one task per scene, dialog and problem text, and cached
 * head sprites for both players. Completion flows from SetComplete or SetAllTaskComplete, which
 * move Accepted tasks forward, to MissionIsComplete, which checks every task. Lock checks compare
 * each task's scene with MissionFactory.LockedSceneList and ask GameGlobalData about purchases.
 * Head sprites come from ChallengCharacterImageGraber through a callback that stores the sprite
 * and forwards it to the caller's refresh action. After Dispose the player and task lists are
 * null.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using LitJson;
using TabTale;
using UnityEngine;

public class MissionData
{
    public int m_id;
    public int m_realID;
    /// <summary>
    /// Expected to hold exactly two entries, with the main role first; with any other count, both
    /// GetMainEntity and GetSecondEntity return null.
    /// </summary>
    public List<MissionPlayerData> m_players;
    public List<TaskData> m_taskDatas;
    public int m_heart;
    public bool m_needShowDialog;
    public int missionLevel = 1;
    public string m_problem = string.Empty;
    public string m_completeDialog = string.Empty;

    public bool m_needShowProblem = true;

    /// <summary>
    /// Must be set before DateSceneID is read, because that property follows it to sceneData.
    /// </summary>
    public DateGameMissionData dateGameMissionData { get; set; }


    public int ID
    {
        get { return this.m_id; }
    }

    public TallenorSceneID DateSceneID
    {
        get { return dateGameMissionData.sceneData.sceneID; }
    }

    /// <summary>
    /// Makes MainEntitySprite grab a fresh avatar once; JsonIgnore keeps it out of LitJson
    /// serialization.
    /// </summary>
    [JsonIgnore] public bool shouldGrabAvatar { get; set; }

    /// <summary>
    /// An empty key gives the empty string without a lookup; otherwise the key in m_problem is
    /// localized.
    /// </summary>
    public string Problem
    {
        get
        {
            if (string.IsNullOrEmpty(this.m_problem))
                return string.Empty;
            return ZenmeNia.GameLocalization.Get(m_problem);
        }
    }

    /// <summary>
    /// Null is treated as nothing dressed.
    /// </summary>
    public List<string> m_dressedList;

    public bool CheckIsDressed(string dressID)
    {
        if (null == m_dressedList)
        {
            return false;
        }

        return m_dressedList.Contains(dressID);
    }

    /// <summary>
    /// True as soon as any task's scene appears in MissionFactory.LockedSceneList, whatever has
    /// been purchased.
    /// </summary>
    public bool IsGoldMission()
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (MissionFactory.LockedSceneList.Contains(m_taskDatas[i].m_sceneID))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// False once FullVersion is bought; otherwise true when a task sits in a locked scene whose
    /// own store item is not bought. Because such a task already makes IsGoldMission true, the
    /// answer rests on the purchase check. Null tasks are skipped here.
    /// </summary>
    public bool CheckTimeBarActive()
    {
        bool isGoldMission = IsGoldMission();
        var curData = CocoRoot.GetInstance<GameGlobalData>();
        bool isPurchasedFull = curData.IsPurchased(TallenorStoreID.FullVersion);
        if (isPurchasedFull) return false;
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (null != m_taskDatas[i] && MissionFactory.LockedSceneList.Contains(m_taskDatas[i].m_sceneID))
            {
                bool should = isGoldMission && !CheckSceneIsPurches(m_taskDatas[i].m_sceneID);
                if (should)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private bool CheckSceneIsPurches(TallenorSceneID sceneID)
    {
        var cocoStoreId = GetCocoStoreIdBySceneId(sceneID);
        var curData = CocoRoot.GetInstance<GameGlobalData>();
        return curData.IsPurchased(cocoStoreId);
    }

    /// <summary>
    /// Only Hair, Spa and Kiss have store items; every other scene maps to None.
    /// </summary>
    private TallenorStoreID GetCocoStoreIdBySceneId(TallenorSceneID sceneID)
    {
        switch (sceneID)
        {
            case TallenorSceneID.Hair:
                return TallenorStoreID.HairSalon;
            case TallenorSceneID.Spa:
                return TallenorStoreID.Spa;
            case TallenorSceneID.Kiss:
                return TallenorStoreID.Kiss;
        }

        return TallenorStoreID.None;
    }

    public List<TaskData> GetTaskData()
    {
        return m_taskDatas;
    }

    /// <summary>
    /// Asks the same question as CheckTimeBarActive, but goes through
    /// MissionFactory.GetStoreIdBySceneID and CheckUnlockScene, where FullVersion unlocks every
    /// scene.
    /// </summary>
    public bool CheckHasLockScene()
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (MissionFactory.LockedSceneList.Contains(m_taskDatas[i].m_sceneID) && !CheckUnlockScene(m_taskDatas[i].m_sceneID))
            {
                return true;
            }
        }

        return false;
    }

    private bool CheckUnlockScene(TallenorSceneID sceneID)
    {
        var curGameGlobalData = CocoRoot.GetInstance<GameGlobalData>();
        // Without a global data instance, the scene counts as still locked.
        if (null != curGameGlobalData)
        {
            if (curGameGlobalData.IsPurchased(TallenorStoreID.FullVersion))
            {
                return true;
            }

            var localStoreID = MissionFactory.GetStoreIdBySceneID(sceneID);
            return curGameGlobalData.IsPurchased(localStoreID);
        }

        return false;
    }

    /// <summary>
    /// Returns the first task for the scene, or null when none matches.
    /// </summary>
    public TaskData GetTaskDataBySceneID(TallenorSceneID sceneID)
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (m_taskDatas[i].m_sceneID == sceneID)
            {
                return m_taskDatas[i];
            }
        }

        return null;
    }

    public GameRoleDB GetMainEntity()
    {
        MissionPlayerData data = GetPlayerDataByIndex(0);
        if (null != data)
        {
            return data.RoleDB;
        }

        return null;
    }

    public GameRoleDB GetSecondEntity()
    {
        MissionPlayerData data = GetPlayerDataByIndex(1);
        if (null != data)
        {
            return data.RoleDB;
        }

        return null;
    }

    /// <summary>
    /// Puts every non-null task back to Accepted, with its animation and child-task flags cleared,
    /// and hides the dialog, so the mission can be played again.
    /// </summary>
    public void ResetCompleteState()
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (null != m_taskDatas[i])
            {
                m_taskDatas[i].m_playChildTaskAnim = false;
                m_taskDatas[i].m_playCompleteAnim = false;
                m_taskDatas[i].m_completeState = ETaskCompleteState.Accepted;
                m_taskDatas[i].m_sceneChildTaskComplete = false;
            }
        }

        m_needShowDialog = false;
    }

    /// <summary>
    /// Strips spaces from both names and joins them, so "A B" and "C" give "AB + C"; the result is
    /// empty when either player is missing.
    /// </summary>
    public string GetBothEntityName()
    {
        GameRoleDB first = GetMainEntity();
        GameRoleDB second = GetSecondEntity();
        if (null != first && null != second)
        {
            string firstName = first.name.Replace(" ", string.Empty);
            string secondName = second.name.Replace(" ", string.Empty);
            string combineName = string.Format("{0} + {1}", firstName, secondName);
            return combineName;
        }
        else
        {
            return string.Empty;
        }
    }

    public bool CheckHasTask(TallenorSceneID sceneID)
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (m_taskDatas[i].m_sceneID == sceneID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only the first task for the scene decides the answer; with no such task the result is false.
    /// </summary>
    public bool CheckTaskComplete(TallenorSceneID sceneID)
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (m_taskDatas[i].m_sceneID == sceneID)
            {
                return m_taskDatas[i].CompleteState == ETaskCompleteState.Completed;
            }
        }

        return false;
    }

    /// <summary>
    /// Only Accepted tasks for the scene are completed, with false passed to SetTaskComplete; tasks
    /// in other states are left alone. When that leaves every task Completed, the complete dialog
    /// key becomes "txt_task_ready".
    /// </summary>
    public void SetComplete(TallenorSceneID sceneID)
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            TaskData task = m_taskDatas[i];
            if (task.m_sceneID == sceneID)
            {
                if (task.CompleteState == ETaskCompleteState.Accepted)
                {
                    task.SetTaskComplete(false);
                }
            }
        }

        if (MissionIsComplete())
        {
            m_completeDialog = "txt_task_ready";
            m_needShowDialog = false;
        }
    }

    /// <summary>
    /// Completes every Accepted task, passing noExp through to SetTaskComplete.
    /// </summary>
    public void SetAllTaskComplete(bool noExp = false)
    {
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            TaskData task = m_taskDatas[i];
            if (task.CompleteState == ETaskCompleteState.Accepted)
            {
                task.SetTaskComplete(noExp);
            }
        }
    }

    /// <summary>
    /// Stops at the first task that is not Completed; an empty task list counts as complete.
    /// </summary>
    public bool MissionIsComplete()
    {
        bool isComplete = true;
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (m_taskDatas[i].CompleteState != ETaskCompleteState.Completed)
            {
                isComplete = false;
                break;
            }
        }

        return isComplete;
    }

    /// <summary>
    /// Reads a slot only when the list holds exactly two players, so indexes 0 and 1 are always in
    /// range here.
    /// </summary>
    private MissionPlayerData GetPlayerDataByIndex(int index)
    {
        MissionPlayerData data = null;
        if ((null != m_players) && (m_players.Count == 2))
        {
            data = m_players[index];
        }

        return data;
    }

    private Sprite m_mainHeadSprite;
    private Sprite m_secondHeadSprite;
    private Action<Sprite> m_freshFirstSpriteAction;
    private Action<Sprite> m_freshSecondSpriteAction;

    /// <summary>
    /// Returns the cached head sprite for the main role. When none is cached or shouldGrabAvatar is
    /// set, it destroys the old sprite, stores fresh, starts a grab and returns null. The finished
    /// sprite reaches SetFirstEntitySprite, which caches it and passes it to whichever fresh was
    /// stored last.
    /// </summary>
    public Sprite MainEntitySprite(Action<Sprite> fresh)
    {
        GameRoleDB entity = GetMainEntity();
        if (null != entity)
        {
            if (null == m_mainHeadSprite || shouldGrabAvatar)
            {
                if (null != m_mainHeadSprite)
                {
                    UnityEngine.Object.Destroy(m_mainHeadSprite);
                }

                m_freshFirstSpriteAction = fresh;
                Sprite renderTexture = null;
                ChallengCharacterImageGraber.Instance.StartGrab(entity, RoleUtils.Gender(entity.roleID), SetFirstEntitySprite);
                m_mainHeadSprite = renderTexture;
                // Cleared here, so the next call reuses the cache instead of grabbing again.
                shouldGrabAvatar = false;
                return renderTexture;
            }
            else
            {
                return m_mainHeadSprite;
            }
        }
        return null;
    }

    private void SetFirstEntitySprite(Sprite head)
    {
        this.m_mainHeadSprite = head;
        if (m_freshFirstSpriteAction != null)
        {
            m_freshFirstSpriteAction(head);
        }
    }

    private void SetSecondEntitySprite(Sprite head)
    {
        this.m_secondHeadSprite = head;
        if (m_freshSecondSpriteAction != null)
        {
            m_freshSecondSpriteAction(head);
        }
    }

    /// <summary>
    /// Works like MainEntitySprite, but grabs only while no sprite is cached; shouldGrabAvatar
    /// plays no part here.
    /// </summary>
    public Sprite SecondEntitySprite(Action<Sprite> fresh)
    {
        GameRoleDB entity = GetSecondEntity();
        if (null != entity)
        {
            if (null == m_secondHeadSprite)
            {
                if (null != m_secondHeadSprite)
                {
                    UnityEngine.Object.Destroy(m_secondHeadSprite);
                }

                m_freshSecondSpriteAction = fresh;
                Sprite renderTexture = null;

                ChallengCharacterImageGraber.Instance.StartGrab(entity, RoleUtils.Gender(entity.roleID), SetSecondEntitySprite);
                m_secondHeadSprite = renderTexture;
                return renderTexture;
            }
            else
            {
                return m_secondHeadSprite;
            }
        }
        return null;
    }

    /// <summary>
    /// Drops both lists and destroys any cached sprites; methods that walk the tasks or players
    /// can't be used afterwards.
    /// </summary>
    public void Dispose()
    {
        m_players = null;
        m_taskDatas = null;
        if (null != m_mainHeadSprite)
        {
            UnityEngine.Object.Destroy(m_mainHeadSprite);
        }

        if (null != m_secondHeadSprite)
        {
            UnityEngine.Object.Destroy(m_secondHeadSprite);
        }
    }

    /// <summary>
    /// Counts tasks that have a child task and have finished it; tasks without one are ignored, so
    /// the result never exceeds GetChildTaskCount.
    /// </summary>
    public int GetChildTaskCompleteCount()
    {
        int count = 0;
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (m_taskDatas[i].HasChildTask)
            {
                if (m_taskDatas[i].SceneChildTaskComplete)
                {
                    count++;
                }
            }
        }

        return count;
    }

    public int GetChildTaskCount()
    {
        int count = 0;
        for (int i = 0; i < m_taskDatas.Count; i++)
        {
            if (m_taskDatas[i].HasChildTask)
            {
                count++;
            }
        }

        return count;
    }
}
