/*
 * Holds mission definitions and per-gender pools of random task templates, and builds a random
 * task list from them. GetRandomTaskList draws two or three distinct templates, optionally leaving
 * out those whose scene is in MissionFactory.LockedSceneList, and turns each into a TaskData.
 * DressUp, Makeup and NailSalon tasks may get a child rule, at most one per list and with a 60%
 * chance each. The child rule's item list comes from RandomCategoryConfig and ItemColorConfig,
 * reached through the CupidLevelControl singleton, and may be narrowed to one random color group.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using LitJson;
using UnityEngine;

public class MissionConfig : JsonData 
{
    public MissionConfig() {}

    public MissionConfigData[] missions { get; set; }

    public TaskConfigdata[] boyRandTasks { get; set; }
    public TaskConfigdata[] girlRandTasks { get; set; }

    /// <summary> Gets the mission config data by identifier.</summary>
    /// <param name="id">Identifier.</param>
    public MissionConfigData GetMissionConfigDataByID(int id)
    {
        // This is a linear scan: the first mission with the id wins, and null means none matched.
        for (int i = 0; i < missions.Length; i++)
        {
            if (missions[i].id == id)
            {
                return missions[i];
            }
        }

        return null;
    }
    
    /// <summary>
    /// The template's scene string is compared with each locked scene's enum name.
    /// </summary>
    private bool CheckIsLockedScene(string sceneID)
    {
        string lockSceneId = string.Empty;
        for (int i = 0; i < MissionFactory.LockedSceneList.Count; i++)
        {
            lockSceneId = MissionFactory.LockedSceneList[i].ToString();
            if (lockSceneId == sceneID)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// 获取基本的随机列表，将不包含子规则
    /// 生成包含子规则的任务，应设置每日有限个数生成，取得任务后，手动替换生成子规则.
    /// </summary>
    /// <returns>
    /// The random task list.
    /// </returns>
    /// <param name='isGirl'>
    /// Is girl.
    /// </param>
    /// <param name='dateSceneId'>
    /// Date scene identifier.
    /// </param>
    /// <param name='ignoreLockScene'>Skip tasks in locked scenes.</param>
    public List<TaskData> GetRandomTaskList(bool isGirl, TallenorSceneID dateSceneId, bool ignoreLockScene)
    {
        List<TaskData> randomTasks = new List<TaskData>();
        // The task count is 2 or 3 and depends on the player's CreateMissionCount.
        int createMissionsCount = GetCreateTaskCount();
        TaskConfigdata[] taskConfigs = isGirl ? girlRandTasks : boyRandTasks;
        // Holds indexes of eligible templates. Each drawn index is removed, so no template appears
        // twice in one list.
        List<int> taskConfigIndexList = new List<int>();
        
        // Init task config list.
        for (int i = 0; i < taskConfigs.Length; i++)
        {
            // If ignore lock scene, continue.
            if (ignoreLockScene && CheckIsLockedScene(taskConfigs[i].scene))
            {
                continue;
            }
            
            taskConfigIndexList.Add(i);   
        }
        // This counter is passed by ref to every child-rule build, which caps child rules at one
        // per generated list.
        int childTaskCount = 0;
        for (int i = 0; i < createMissionsCount; i++)
        {
            int index = UnityEngine.Random.Range(0, taskConfigIndexList.Count);
            TaskConfigdata configData = taskConfigs[taskConfigIndexList[index]];
            taskConfigIndexList.RemoveAt(index);
            // If a scene name fails to parse as TallenorSceneID, or building the task throws, the
            // error is logged and that task is skipped. The list can then hold fewer tasks than
            // requested.
            try
            {
                // Enum.Parse matches the scene name exactly, so a name that is not a
                // TallenorSceneID member throws and is caught below.
                TallenorSceneID sceneID = (TallenorSceneID)Enum.Parse(typeof(TallenorSceneID), configData.scene);

                // 生成包含子任务的任务
                if (CheckHasChildTaskScene(sceneID))
                {
                    TaskData data = CreateHasChildTaskMission(configData, sceneID, dateSceneId, isGirl, ref childTaskCount);
                    randomTasks.Add(data);
                }
                else
                {
                    TaskData data = new TaskData();
                    data.ResetData(configData.task, sceneID, isGirl, null, null, null);
                    randomTasks.Add(data);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }            
        }
        return randomTasks;
    }

    // 需要创建相应条数的任务
    private int GetCreateTaskCount()
    {
        GameRecordStateModel model = CocoRoot.GetInstance<GameRecordStateModel>();
        int createMissionCount = model.CreateMissionCount;
        // From 11 to 22 inclusive there is a 50% chance of 2 tasks. Every other value of
        // CreateMissionCount gives 3.
        if (createMissionCount > 10 && createMissionCount <= 22)
        {
            float value = UnityEngine.Random.Range(0f, 1f);
            if (value < 0.5f)
            {
                return 2;
            }
            return 3;
        }
        else if (createMissionCount > 22)
        {
            return 3;
        }
        return 3;        
    }

    private static readonly List<TallenorSceneID> NeedCreateChildTaskSceneIds = new List<TallenorSceneID>()
    {
        TallenorSceneID.DressUp, TallenorSceneID.Makeup, TallenorSceneID.NailSalon
    };
   
    // 该场景是否需要创建子规则
    private bool CheckHasChildTaskScene(TallenorSceneID sceneID)
    {
        return NeedCreateChildTaskSceneIds.Contains(sceneID);
    }
    // 创建一个可包含子任务类型的任务.
    private TaskData CreateHasChildTaskMission(TaskConfigdata taskConfigData, TallenorSceneID sceneID, TallenorSceneID dateSceneId, bool isGirl, ref int childTaskCount)
    {
        TaskData taskData = new TaskData();
        string replaceText = null;
        string childTaskText = null;
        List<string> overrideItemList = null;
        // 特殊任务需要判断是否需要生成子类型任务
        if (HasChildTask() && childTaskCount < 1)
        {
            // Fills the item list and the two texts from a random category, and possibly a random
            // color.
            GetChildTaskItemListAndReplaceText(taskConfigData, sceneID, isGirl,ref overrideItemList, out childTaskText,
                                               out replaceText);
            // The child rule counts only when items were found. Otherwise both texts are blanked
            // so the task carries no child-rule wording.
            if (overrideItemList != null && overrideItemList.Count > 0)
            {
                childTaskCount++;
            }
            else
            {
                childTaskText = string.Empty; 
                replaceText = string.Empty;
            }
        }     
        taskData.ResetData(taskConfigData.task, sceneID, isGirl, overrideItemList, childTaskText, replaceText);
        
        // 如果约会场景为健身房，则该任务不可为换衣服任务.
        if (dateSceneId == TallenorSceneID.Gym
            && taskData.m_sceneID == TallenorSceneID.DressUp
            && taskData.HasChildTask)
        {
            // When the date scene is Gym, a DressUp task that received a child rule is rebuilt
            // without one. childTaskCount has already been increased, so no later task in the list
            // gets a child rule either.
            taskData.ResetData(taskConfigData.task, sceneID, isGirl, null, null, null);
        }
        
        return taskData;
    }
    private bool HasChildTask()
    {
        float value = UnityEngine.Random.Range(0f, 1f);
        // This gives about a 60% chance of trying a child rule.
        return value < 0.6f;
    }

    private void GetChildTaskItemListAndReplaceText(TaskConfigdata taskConfigdata, TallenorSceneID sceneID, bool isGirl, ref List<string> itemList, out string childTaskText, 
                                                    out string replaceText)
    {        
        replaceText = null;
        childTaskText = null;
        // Both configs must already be initialised (InitConfig and InitCategoryItemColor), because
        // their lookups read dictionaries built there.
        RandomCategoryConfig categoryConfig = Singleton<CupidLevelControl>.GetInstance().RandomCategoryConfig;
        RandomCategoryInfo cateInfo = categoryConfig.GetRandomCategoryInfo(sceneID, isGirl);
        
        ItemColorConfig itemColorConfig = Singleton<CupidLevelControl>.GetInstance().ItemColorConfig;
        
        // 生成一个概率, 用于决定是否使用颜色规则
        float value = UnityEngine.Random.Range(0f, 1f);        
        // value decides whether the color rule is used when the chosen category allows it.
        itemList = InitItemList(itemColorConfig, taskConfigdata, cateInfo, value, out childTaskText, out replaceText);
    }

    private List<string> InitItemList(ItemColorConfig config, TaskConfigdata taskConfigdata, RandomCategoryInfo categoryInfo, 
                                      float value, out string childTaskText, out string replaceText)
    {
        List<string> overrideItemList = null;
        List<string> itemList = null;
        replaceText = null;

        // The category's text is set even when no items are found. CreateHasChildTaskMission
        // blanks it in that case.
        childTaskText = categoryInfo != null ? categoryInfo.text : null;
        
        // 判断是否含有random_color
        if (categoryInfo != null)
        {
            // With random_color 1 and value at most 0.5, the list is limited to one random color
            // group and that group's name becomes replaceText. Otherwise items are taken from the
            // scene_category key without a color.
            if (categoryInfo.random_color == 1 && value <= 0.5f)
            {
                ColorGroupData colorGroupData = config.RandomColorGroupData();
                if (colorGroupData != null)
                {
                    replaceText = colorGroupData.color_name;
                    itemList = config.GetItemColorDataListBySceneIDColorID(taskConfigdata.scene, categoryInfo.category,
                                                                           colorGroupData.color_id);
                }
            }
            else
            {
                itemList = config.GetItemColorDataListBySceneID(taskConfigdata.scene, categoryInfo.category);
            }
        }

        // An empty or missing list is returned as null, so callers only need to check for null and
        // for a positive count.
        if (itemList != null && itemList.Count > 0)
        {
            overrideItemList = new List<string>();
            overrideItemList.AddRange(itemList);
        }

        return overrideItemList;
    }       
}
