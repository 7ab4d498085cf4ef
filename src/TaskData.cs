/*
 * Holds one scene task and the UI flags for it. ResetData fills the task and marks it Accepted.
 * CheckClickTaskItem tests clicked map items against it. The completion setters change state and
 * raise animation flags for the UI. The getters resolve localization keys and pick a scene icon.
 * Completing also reports experience to CupidLevelControl unless noExp is set.
 */
using System.Collections.Generic;
using ZenmeNia.Localization;
using ZenmeNia;

public class TaskData
{
    public string m_taskName;
    public Game.TallenorSceneID m_sceneID;
    public ETaskCompleteState m_completeState;

    // 地图上与任务相关的物品ID
    public List<string> m_sceneItemIds;

    // 主线任务：下方子任务，例如打电话。若不存在则为空
    public string m_childTask;

    // 主线任务：子任务替换文本
    public string m_childReplaceTask;

    // 主角是否为女孩
    public bool m_mainRoleIsGirl;

    // UI展示
    public bool m_sceneChildTaskComplete;
    public bool m_playChildTaskAnim;
    public bool m_playCompleteAnim;

    public bool HasChildTask { get { return !string.IsNullOrEmpty(m_childTask); } }
    public bool SceneChildTaskComplete { get { return m_sceneChildTaskComplete; } }

    public string TaskName { get { return GameLocalization.Get(m_taskName); } }
    public Game.TallenorSceneID SceneID { get { return m_sceneID; } }
    public ETaskCompleteState CompleteState { get { return m_completeState; } }

    // 根据场景基础/主线任务的子任务，生成本地化提示文本
    public string SceneChildTask
    {
        get
        {
            string newTaskReplace = string.Empty;
            if (string.IsNullOrEmpty(m_childReplaceTask))
            {
                newTaskReplace = string.Empty;
            }
            else
            {
                newTaskReplace = GameLocalization.Get(m_childReplaceTask);
            }


            string newChildTask = string.Empty;
            if (string.IsNullOrEmpty(m_childTask))
            {
                newChildTask = string.Empty;
            }
            else
            {
                newChildTask = GameLocalization.Get(m_childTask);
            }

            // m_childTask is a format template and the replace text fills its {0}, so template
            // "Call {0}" with replace "Mom" gives "Call Mom". With no template the result is
            // empty.
            return string.Format(newChildTask, newTaskReplace);
        }
    }

    public string SceneIcon
    {
        get
        {
            string[] iconPath;
            // The scene enum is cast to byte to match the dictionary keys. Unlisted scenes, or
            // arrays of any other length, give an empty string.
            if (m_sceneIconDic.TryGetValue((byte)SceneID, out iconPath))
            {
                if (iconPath.Length == 1)
                {
                    return iconPath[0];
                }
                else if (iconPath.Length == 2)
                {
                    // 有两张图片的场景
                    int index = m_mainRoleIsGirl ? 0 : 1;
                    return iconPath[index];
                }
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Maps each scene to its icon names. Two-entry arrays hold the girl image first and the boy
    /// image second, which SceneIcon relies on.
    /// </summary>
    static readonly Dictionary<byte, string[]> m_sceneIconDic = new Dictionary<byte, string[]>()
    {
        { (byte)Game.TallenorSceneID.Dance, new string[] {"task_dance"} },
        { (byte)Game.TallenorSceneID.DressUp, new string[] {"task_du_girl", "task_du_boy"} },
        { (byte)Game.TallenorSceneID.Gym, new string[] {"task_gym"} },
        { (byte)Game.TallenorSceneID.Kiss, new string[] {"task_kiss"} },
        { (byte)Game.TallenorSceneID.Makeup, new string[] {"task_mu_girl", "task_mu_boy"} },
        { (byte)Game.TallenorSceneID.NailSalon, new string[] {"task_nail"} },
        { (byte)Game.TallenorSceneID.CoverShoot, new string[] {"task_photoshot"} },
        { (byte)Game.TallenorSceneID.Spa, new string[] {"task_spa"} },
        { (byte)Game.TallenorSceneID.Hair, new string[] {"task_hair_salon"} },
    };

    /// <summary>
    /// 赋值任务信息
    /// </summary>
    /// <param name="taskName">任务名称</param>
    /// <param name="sceneID">任务所在场景编号</param>
    /// <param name="itemList">任务相关物品ID</param>
    /// <param name="sceneChildTask">场景子任务模板</param>
    /// <param name="replaceTask">场景子任务中替换文本</param>
    public void ResetData(string taskName, Game.TallenorSceneID sceneID, bool mainRoleIsGirl, List<string> itemList = null,
        string sceneChildTask = null, string replaceTask = null)
    {
        m_taskName = taskName;
        m_sceneID = sceneID;
        // Every reset restarts the task as Accepted, so the next SetTaskComplete makes the
        // first-completion call again.
        m_completeState = ETaskCompleteState.Accepted;

        // A null or empty list keeps the previous m_sceneItemIds. A non-empty list is copied, so
        // later edits to the caller's list don't reach this task.
        if (itemList != null && itemList.Count > 0)
        {
            m_sceneItemIds = new List<string>(itemList);
        }

        m_childTask = sceneChildTask;
        m_childReplaceTask = replaceTask;

        m_mainRoleIsGirl = mainRoleIsGirl;
    }

    public bool CheckClickTaskItem(string itemId)
    {
        if (string.IsNullOrEmpty(itemId) || m_sceneItemIds == null) return false;

        bool result = m_sceneItemIds.Contains(itemId);

        // Falls back to substring matching, so an itemId of "lamp" matches a stored
        // "desk_lamp_01".
        if (!result)
        {
            for (int i = 0; i < m_sceneItemIds.Count; ++i)
            {
                if (m_sceneItemIds[i].Contains(itemId))
                {
                    result = true;
                    break;
                }
            }
        }

        return result;
    }

    public void SetTaskComplete(bool noExp = false)
    {
        // Only completion from Accepted calls DatingDynamo. Repeat calls skip it but still set the
        // animation flag and report experience again.
        if (m_completeState == ETaskCompleteState.Accepted)
        {
            GameCenterData.Instance.DatingDynamo();
        }

        m_playCompleteAnim = true;
        m_completeState = ETaskCompleteState.Completed;

        if (!noExp)
        {
            Singleton<CupidLevelControl>.GetInstance().CompeleteMission(ECompeleteMissionType.Task, m_sceneID,
                SceneChildTaskComplete);
        }
    }

    public void SetChildTaskComplete(bool complete)
    {
        // The flag is raised only on a real change, so setting the same value twice plays no new
        // animation.
        if (m_sceneChildTaskComplete != complete)
        {
            m_playChildTaskAnim = true;
            m_sceneChildTaskComplete = complete;
        }
    }
}
