using System;
using System.Collections.Generic;
using Game;

/// <summary>
/// One guided mission of mission_config (ids from 1, read in order by CreateMissionCount): the main
/// role's gender ("Girl" or "Boy"), the couple's names, the problem text key, the date scene and its
/// observers (TallenorSceneID and ObserverType names), and the tasks.
/// </summary>
public class MissionConfigData
{
    public int id;
    public string gender;
    public string[] couples;
    public string decription;
    public string date_scene;
    public string[] observers;
    public TaskConfigdata[] tasks;

    public TallenorSceneID DateSceneID
    {
        get
        {
            return string.IsNullOrEmpty(date_scene) ? TallenorSceneID.None
                : (TallenorSceneID)Enum.Parse(typeof(TallenorSceneID), date_scene);
        }
    }

    public ObserverType[] ObserverTypes
    {
        get
        {
            if (observers == null)
            {
                return new ObserverType[0];
            }
            return Array.ConvertAll(observers, name => (ObserverType)Enum.Parse(typeof(ObserverType), name));
        }
    }

    /// <summary>A new task for each configured task, for the mission's main role.</summary>
    public List<TaskData> GetTaskDataList()
    {
        List<TaskData> list = new List<TaskData>();
        if (tasks == null)
        {
            return list;
        }
        foreach (TaskConfigdata config in tasks)
        {
            TaskData data = new TaskData();
            data.ResetData(config.task, (TallenorSceneID)Enum.Parse(typeof(TallenorSceneID), config.scene), gender == "Girl");
            list.Add(data);
        }
        return list;
    }
}
