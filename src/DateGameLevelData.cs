/*
 * Builds the data for one date mission: its scene, its level row looked up by difficulty, and a
 * list of observers placed on the scene's watch points. The random GetMissionData wraps the level,
 * picks a scene, then tries one observer per observer level. Each observer gets a distinct random
 * watch point and a random attribute that matches the point's move state, the point's direction
 * and the scene, and that no earlier observer used as a type or action. The params overload
 * instead places the given observer types on the first points that fit, in order, and sets isFlow.
 * ResetDifficult rebuilds the data for the current scene when the global mission level has
 * changed.
 */
using Game;
using System;
using System.Collections.Generic;
using TabTale;
using UnityEngine;

/// <summary>
/// 当前剧情的数据
/// </summary>
public class DateGameMissionData
{
    /// <summary>
    /// 是否使用调试场景id来创建剧情
    /// </summary>
    public static bool DebugOpenDesignatedScene = false;
    /// <summary>
    /// 调试场景id
    /// </summary>
    public static TallenorSceneID DebugDesignatedScene = TallenorSceneID.DateGame_Park;
    /// <summary>
    /// 当前课型场景数据
    /// </summary>
    public DateGameSceneData sceneData;
    /// <summary>
    /// 当前剧情关卡数据
    /// </summary>
    public DateGameSceneLevel sceneLevelData;
    /// <summary>
    /// 本场景都有那些观察者
    /// </summary>
    public List<DateGameMissionObserverData> observerDatas;
    /// <summary>
    /// 当前关卡难度，与难度表对应
    /// </summary>
    public int difficult;
    /// <summary>
    /// Set to true only by the overload that takes explicit observer types.
    /// </summary>
    public bool isFlow = false;
    /// <summary>
    /// 根据难度刷新
    /// </summary>
    public void ResetDifficult()
    {
        // Nothing is rebuilt while the stored difficulty matches the current mission level.
        if (Singleton<CupidLevelControl>.GetInstance().GetMissionLevel() == this.difficult)
            return;
        this.difficult = Singleton<CupidLevelControl>.GetInstance().GetMissionLevel();
        // The scene ID is kept, but observers and points are re-randomised. This overload is
        // chosen because it fits without a params array. Its stored difficulty is discarded, so
        // this.difficult keeps the raw level.
        var temp = GetMissionData(this.difficult, this.sceneData.sceneID);
        this.sceneData = temp.sceneData;
        this.sceneLevelData = temp.sceneLevelData;
        this.observerDatas = temp.observerDatas;
    }
    /// <summary>
    /// 按照配置表生成随机的剧情数据
    /// </summary>
    /// <param name="pSceneLevel">场景关卡</param>
    /// <param name="pSceneId">场景类型</param>
    public static DateGameMissionData GetMissionData(int pSceneLevel, TallenorSceneID pSceneId = TallenorSceneID.None)
    {
        // Levels above 50 cycle through 45 to 49. For example, 51 gives 6 % 5 + 45 = 46 and 55
        // gives 45. The clamp then raises negative levels to 0.
        if (pSceneLevel > 50)
        {
            pSceneLevel = (pSceneLevel - 45) % 5 + 45;
        }
        pSceneLevel = Mathf.Clamp(pSceneLevel, 0, 50);
        DateGameMissionData data = new DateGameMissionData();
        data.difficult = pSceneLevel;
        // An explicit scene wins. Otherwise the debug scene is used only when god mode and
        // DebugOpenDesignatedScene are both on, and in all other cases the scene DB picks the
        // scene.
        if (pSceneId != TallenorSceneID.None)
        {
            data.sceneData = Singleton<DateGameSceneDB>.GetInstance().GetSceneData(pSceneId);
        }
        else
        {
            if (ZenmeNia.CocoDebugSettingsData.Instance.IsGodModeEnabled && DebugOpenDesignatedScene)
            {
                data.sceneData = Singleton<DateGameSceneDB>.GetInstance().GetSceneData(DebugDesignatedScene);
            }
            else
            {
                data.sceneData = Singleton<DateGameSceneDB>.GetInstance().GetSceneData();
            }
        }

        data.sceneLevelData = GoogleSheetDownloadSingleton<DateGameGLDSynchronize, DateGameSceneLevel>.Instance.GetDateGameSceneLevelByDifficult(pSceneLevel);
        data.observerDatas = new List<DateGameMissionObserverData>();

        // One observer is attempted per observer level, and every skip below leaves the mission
        // with fewer observers than levels.
        List<DateGameObserverLevel> obsLevel = data.sceneLevelData.ObserverLevelList;
        //根据观察者难度来生成剧情数据,有几个反应等级就生成几个观察者
        List<SceneWatchPoint> tSceneList = new List<SceneWatchPoint>(data.sceneData.watchPoints);
        //缓存观察者的类型，每个观察者的动作都是独一无二的
        List<ObserverType> _cacheObserverTypeList = new List<ObserverType>();
        List<ObserverAction> _cacheObserverActionList = new List<ObserverAction>();
        foreach (var item in obsLevel)
        {
            DateGameMissionObserverData tData = new DateGameMissionObserverData();
            tData.watchPoint = null;
            tData.observerLevel = item;
            if (tSceneList.Count > 0)
            {
                // Moving points are excluded when warningTime > idleTime_Max − 5 or idleTime_Max <
                // 1.5 × warningTime. For example, warningTime 4 with idleTime_Max 8 is excluded (4
                // > 3), while warningTime 2 with idleTime_Max 10 may use any point.
                SceneWatchPoint tPoint = tSceneList.GetRandomItem();
                //判断可以出现在场景中的观察者能不能在观察范围生效
                if (item.warningTime > item.idleTime_Max - 5f ||
                    item.warningTime + item.idleTime_Max < item.warningTime * 2.5f)
                {
                    //将移动的点位排除出随机范围
                    if (tSceneList.Find(a => a.MoveState != DateGameMove.Move) != null)
                    {
                        // Redraws until the point is not a moving one, and the Find above
                        // guarantees such a point remains in the list.
                        while (tPoint.MoveState == DateGameMove.Move)
                            tPoint = tSceneList.GetRandomItem();
                    }
                    else//当没有不是可移动的点位可以用时，拒绝掉只可以有移动点位的观察者
                    {
                        // This level gets no observer when only moving points are left.
                        continue;
                    }
                }
                tData.watchPoint = tPoint;
            }
            // This also catches the case where the point list ran out before this level.
            if (tData.watchPoint == null)
            {
                UnityEngine.Debug.LogError("没有随机到观测点");
                continue;
            }
            // The point is removed so that no two observers share it.
            tSceneList.Remove(tData.watchPoint);
            // An observer type is never used twice, and an action is never used twice, within one
            // mission.
            List<ObserverAttribute> obsAttList = ObserverAattributes.Instance.FindAll(observer =>
            observer.moveState == tData.watchPoint.MoveState &&
            observer.RightDir(tData.watchPoint.DirState) &&
            observer.scenes.Contains(data.sceneData.sceneID) &&
              !_cacheObserverTypeList.Contains(observer.type) &&
            !_cacheObserverActionList.Contains(observer.action)
              );

            if (obsAttList == null || obsAttList.Count == 0)
            {
                UnityEngine.Debug.LogError("找不到指定的观察者");
                continue;
            }
            ObserverAttribute tAttribute = obsAttList.GetRandomItem();
            tData.ObserverData = new DateGameObserverData(tAttribute.type);
            data.observerDatas.Add(tData);
            _cacheObserverTypeList.Add(tAttribute.type);
            // None is not cached, so several observers may have no action.
            if (tAttribute.action != ObserverAction.None)
            {
                _cacheObserverActionList.Add(tAttribute.action);
            }
        }
        return data;
    }

    /// <summary>
    /// 指定场景和观察者生成剧情数据
    /// </summary>
    /// <param name="pSceneLevel">场景关卡</param>
    /// <param name="pSceneId">场景类型</param>
    /// <param name="pObservers">指定的观察者</param>
    public static DateGameMissionData GetMissionData(int pSceneLevel, TallenorSceneID pSceneId, params ObserverType[] pObservers)
    {
        DateGameMissionData data = new DateGameMissionData();
        // Unlike the random overload, the level is neither wrapped nor clamped here.
        data.difficult = pSceneLevel;
        data.sceneData = Singleton<DateGameSceneDB>.GetInstance().GetSceneData(pSceneId);
        data.sceneLevelData = GoogleSheetDownloadSingleton<DateGameGLDSynchronize, DateGameSceneLevel>.Instance.GetDateGameSceneLevelByDifficult(pSceneLevel);
        data.observerDatas = new List<DateGameMissionObserverData>();
        data.isFlow = true;

        List<SceneWatchPoint> tSceneList = new List<SceneWatchPoint>(data.sceneData.watchPoints);
        DateGameMissionObserverData observerItem;
        var tCount = data.sceneLevelData.ObserverLevelList.Count;
        for (int j = 0; j < pObservers.Length; j++)
        {
            // At most one observer per observer level, and observer j always takes level j.
            if (j >= tCount)
                break;
            // Takes the first point in scene order that fits the observer's move state and
            // direction, with no random choice.
            SceneWatchPoint tPoint = tSceneList.Find(item => item.MoveState == pObservers[j].GetAttribute().moveState
            && pObservers[j].GetAttribute().RightDir(item.DirState));
            // An observer with no fitting point is skipped, but its level index is still used up.
            if (tPoint == null)
                continue;
            tSceneList.Remove(tPoint);
            observerItem = new DateGameMissionObserverData();
            observerItem.ObserverData = new DateGameObserverData(pObservers[j]);
            observerItem.watchPoint = tPoint;
            observerItem.observerLevel = data.sceneLevelData.ObserverLevelList[j];

            data.observerDatas.Add(observerItem);
        }

        return data;
    }
}
