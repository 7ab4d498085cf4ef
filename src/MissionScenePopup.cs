/*
 * Shows the current mission's tasks and a scene-entry button in a popup that opens with a scale
 * tween and can close by itself. ShowPopup subscribes to back-button events, refreshes the task
 * rows and base panel from MissionController's current mission, prepares row animations, then
 * grows the panel. When time is positive, the end of that tween starts DelayFresh. DelayFresh
 * plays the completion effect for the current scene's task, runs the caller's action, replays the
 * row animations and hides after four seconds. HidePopup clears the tasks' animation flags, resets
 * the rows, shrinks the panel and unsubscribes once the tween ends. The isOpen and m_show fields
 * decide whether HidePopup acts, and button keys decide between toggling the popup and entering
 * the date scene.
 */
using UnityEngine;
using System.Collections;
using TabTale;
using ZenmeNia;
using UnityEngine.UI;
using System.Collections.Generic;
using Game;

public class MissionScenePopup : GameView, IBackButtonListener
{
    [Inject]
    public CocoUIButtonClickSignal buttonClickSignal { get; set; }

    [Inject]
    public GameGlobalData gameGlobalData { get; set; }

    [SerializeField]
    private CocoUINormalButton m_button;

    [SerializeField]
    private GameObject m_parent;

    [SerializeField]
    private Text m_title;

    [SerializeField]
    private Transform m_grid;

    [SerializeField]
    private GameSceneButton m_battleEnable;

    [SerializeField]
    private GameObject m_battleUnEnable;

    [SerializeField]
    private Text m_name;

    [SerializeField]
    private GameObject m_mask;

    [SerializeField]
    private GameObject m_mask1;

    /// <summary>
    /// Built in Start from the TaskUI on each child of m_grid, in child order, and set to null in
    /// RemoveListeners. A child without a TaskUI adds a null entry.
    /// </summary>
    private List<TaskUI> m_taskList = null;
    /// <summary>
    /// Set true by ShowPopup and false once HidePopup passes its guards. The toggle handler reads
    /// it to choose between showing and hiding.
    /// </summary>
    private bool m_show = false;

    [Inject]
    public TaskCompleteAnimSignal taskCompleteAnimSignal { get; set; }

    [Inject]
    public GameRecordStateModel recordStateModel { get; set; }

    /// <summary>
    /// Becomes true only when the open tween finishes with a positive time. HidePopup does nothing
    /// while it is false, so a popup opened with time 0, or one still growing, does not hide.
    /// </summary>
    bool isOpen = false;

    public bool Show
    {
        get
        {
            return this.m_show;
        }
    }

    static System.Action art;

    protected override void Start()
    {
        base.Start();
        // The row list is built only once and kept across later Start calls.
        if (m_taskList == null)
        {
            m_taskList = new List<TaskUI>();

            if (m_grid != null)
            {
                int num = m_grid.childCount;
                for (int i = 0; i < num; i++)
                {
                    var tran = m_grid.GetChild(i);
                    TaskUI ui = tran.GetComponent<TaskUI>();
                    m_taskList.Add(ui);
                }
            }
        }

        // The panel starts collapsed; ShowPopup later scales it up to one.
        m_parent.gameObject.transform.localScale = Vector3.zero;

        MissionData data = MissionController.GetInstance().GetCurMissionData();
        if (m_name != null && data != null)
        {
            m_name.text = data.GetMainEntity().name;
        }

        // Until the first task is complete, the button waits off to the left at x -200, and the
        // first ShowPopup slides it in.
        if (!recordStateModel.IsFirstTaskComplete)
        {
            m_button.transform.localPosition = new Vector3(-200, 0, 0);
        }
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        buttonClickSignal.AddListener(OnTallenorUINormalButtonClick);
    }

    protected override void RemoveListeners()
    {

        buttonClickSignal.RemoveListener(OnTallenorUINormalButtonClick);
        UnSubscribeFromBackButtonEvent();
        m_taskList = null;
        base.RemoveListeners();
    }

    /// <summary>
    /// Task rows are refreshed first, then the base panel, which hides the popup when there is no
    /// current mission.
    /// </summary>
    void Fresh()
    {

        FreshTask();
        FreshBasePanel();
    }

    void FreshBasePanel()
    {

        MissionData data = MissionController.GetInstance().GetCurMissionData();
        if (data == null)
        {
            HidePopup();
            return;
        }

        if (m_battleEnable != null)
        {
            // The scene button's key carries the date scene id as a string.
            m_battleEnable.ButtonKey = data.DateSceneID.ToString();
        }
        if (m_title != null)
        {
            m_title.text = data.GetBothEntityName();
        }
        // When the mission is complete, the enabled button pulses endlessly between scale 1 and
        // 1.1 every 0.5 s. The pulse ignores time scale, so it also runs while the game is paused.
        // The tween is cancelled and the scale reset first, so repeated refreshes do not stack
        // pulses.
        bool complete = data.MissionIsComplete();
        if (complete)
        {
            m_battleEnable.gameObject.SetActive(true);
            m_battleUnEnable.SetActive(false);
            LeanTween.cancel(m_battleEnable.gameObject);
            m_battleEnable.transform.localScale = Vector3.one;
            LeanTween.scale(m_battleEnable.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.5f).setEase(LeanTweenType.easeInOutSine)
                .setLoopPingPong().setIgnoreTimeScale(true).setOnComplete(() =>
                {
                });
        }
        else
        {
            m_battleUnEnable.SetActive(true);
            m_battleEnable.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Activates one row per task, hides rows beyond the task count, and stacks the first three
    /// rows below row 0. Each row takes 55 units of height, or 80 when its task has a child task.
    /// For example, if row 0 is at y 0 with no child task, row 1 goes to y -55; if row 1 has a
    /// child task, row 2 goes to y -135. Rows past index 2 keep their positions.
    /// </summary>
    void FreshTask()
    {

        MissionData missionData = MissionController.GetInstance().GetCurMissionData();
        if (missionData == null)
        {
            return;
        }
        Vector3 lastpos = Vector3.zero;
        for (int i = 0; i < m_taskList.Count; i++)
        {
            TaskData data = null;
            if (i < missionData.m_taskDatas.Count)
            {
                data = missionData.m_taskDatas[i];
            }
            m_taskList[i].gameObject.SetActive(data != null);
            if (data != null)
            {
                m_taskList[i].NormalFrssTaskUI(data);
                // The split line sits lower when the row shows a child task, because the row is
                // taller.
                Vector3 offset = data.HasChildTask ? new Vector3(13.4f, -59.9f, 0) : new Vector3(13.4f, -34.7f, 0);
                if (m_taskList[i].m_splitLine != null)
                {
                    m_taskList[i].m_splitLine.transform.localPosition = offset;
                }
                if (i == 0)
                {
                    lastpos = m_taskList[i].transform.localPosition;
                    lastpos += (data.HasChildTask ? new Vector3(0, -80, 0) : new Vector3(0, -55, 0));
                }
                if (i == 1)
                {
                    m_taskList[i].transform.localPosition = lastpos;
                    lastpos = m_taskList[i].transform.localPosition;
                    lastpos += (data.HasChildTask ? new Vector3(0, -80, 0) : new Vector3(0, -55, 0));
                }
                if (i == 2)
                {
                    m_taskList[i].transform.localPosition = lastpos;
                }
            }
        }
    }

    /// <summary>
    /// Unlike FreshTask, this passes null data for rows beyond the task count and leaves that case
    /// to TaskUI.
    /// </summary>
    void FreshTaskAnim(bool enterSceneAnim = false)
    {

        MissionData missionData = MissionController.GetInstance().GetCurMissionData();
        if (missionData == null)
        {
            return;
        }
        for (int i = 0; i < m_taskList.Count; i++)
        {
            TaskData data = null;
            if (i < missionData.m_taskDatas.Count)
            {
                data = missionData.m_taskDatas[i];
            }
            m_taskList[i].FreshTaskUIWithAnim(data, enterSceneAnim);
        }
    }

    public void ShowPopup(Vector3 position, float time = 4.0f, System.Action action = null, bool needHide = true, bool autoOpen = true, bool enterSceneAnim = false)
    {
        SubscribeToBackButtonEvent();
        CocoAudio.PlaySound("sound_effect/pop", false);
        m_show = true;
        Debug.LogError("m_show:true");
        m_parent.transform.localScale = Vector3.zero;
        Fresh();
        // Prepares each row's animation with the task at the same index, before the panel starts
        // to grow.
        if (time > 0.0f)
        {
            MissionData missionData = MissionController.GetInstance().GetCurMissionData();
            if (missionData != null)
            {
                List<TaskData> taskDatas = missionData.GetTaskData();
                for (int i = 0; i < m_taskList.Count; i++)
                {
                    if (i < taskDatas.Count)
                    {
                        m_taskList[i].PreparePlayAnim(taskDatas[i], enterSceneAnim);
                    }
                }
            }
        }

        // On the first open before the first task is complete, the button slides from x -200 to 0
        // over 0.5 s before the panel grows. Later opens grow the panel straight away.
        if (!recordStateModel.IsFirstTaskComplete && isFirstOpenPopup)
        {
            isFirstOpenPopup = false;
            m_button.transform.localPosition = new Vector3(-200f, 0, 0);
            LeanTween.moveLocalX(m_button.gameObject, 0, 0.5f).setOnComplete(() =>
                {
                    CocoAudio.PlaySound("sound_effect/pop_up-1.41", false);
                    LeanTween.scale(m_parent.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine).setIgnoreTimeScale(true)
                        .setOnComplete(() =>
                            {
                                if (time > 0.0f)
                                {
                                    // Stops any earlier DelayFresh so only one auto-hide sequence
                                    // runs at a time.
                                    StopAllCoroutines();
                                    isOpen = true;        
                                    StartCoroutine(DelayFresh(time, action, needHide, enterSceneAnim));
                                }
                            });
                });
        }
        else
        {
            CocoAudio.PlaySound("sound_effect/pop_up-1.41", false);
            LeanTween.scale(m_parent.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine).setIgnoreTimeScale(true)
                .setOnComplete(() =>
                    {
                        if (time > 0.0f)
                        {
                            StopAllCoroutines();
                            isOpen = true;        
                            StartCoroutine(DelayFresh(time, action, needHide, enterSceneAnim));
                        }
                    });
        }
    }

    /// <summary>
    /// Finds the first row flagged as the current scene's task. If the mission's task for the
    /// current scene id has m_playCompleteAnim set, it dispatches the completion effect at that
    /// row's icon and waits 0.9 s before running the action.
    /// </summary>
    IEnumerator DelayFresh(float time, System.Action action, bool needHide = true, bool enterSceneAnim = false)
    {
        TaskUI showUI = null;
        for (int i = 0; i < m_taskList.Count; i++)
        {
            if (m_taskList[i].m_isCurrentSceneTask)
            {
                showUI = m_taskList[i];
                break;
            }
        }
        if (showUI != null)
        {
            MissionData missionData = MissionController.GetInstance().GetCurMissionData();
            if (missionData != null)
            {
                GameGlobalData globalData = CocoRoot.GetInstance<GameGlobalData>();
                TaskData data = missionData.GetTaskDataBySceneID(globalData.CurSceneID);

                if (data != null && data.m_playCompleteAnim)
                {                    
                    Vector3 position = showUI.GetIconPosition();
                    taskCompleteAnimSignal.Dispatch(position);
                    yield return new WaitForSeconds(.9f);
                }
            }
        }

        if (action != null)
        {
            action();
        }
        FreshTaskAnim(enterSceneAnim);
        // WaitForSeconds uses scaled time. After this 4 s wait, plus the 0.9 s when the completion
        // effect plays, the popup hides if needHide is set.
        yield return new WaitForSeconds(4f);
        if (needHide)
        {
            HidePopup();
        }
    }

    public void HidePopup()
    {
        if (!isOpen)
            return;
        
        isOpen = false;
        if (!m_show)
        {
            return;
        }
        Debug.LogError("m_show:false");
        m_show = false;
        CocoAudio.PlaySound("sound_effect/pop", false);
        // Cancels a DelayFresh that is still waiting, so its timer cannot run on after this hide.
        StopAllCoroutines();
        MissionData missionData = MissionController.GetInstance().GetCurMissionData();
        if (missionData != null)
        {
            // Clears both animation flags so the next open does not replay the same animations.
            for (int i = 0; i < missionData.m_taskDatas.Count; i++)
            {
                TaskData data = missionData.m_taskDatas[i];
                if (data != null)
                {
                    data.m_playChildTaskAnim = false;
                    data.m_playCompleteAnim = false;
                }
            }
        }
        for (int i = 0; i < m_taskList.Count; i++)
        {
            m_taskList[i].Reset();
        }
        LeanTween.scale(m_parent.gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInOutSine).setIgnoreTimeScale(true)
            .setOnComplete(() =>
                {             
                    // Unsubscribing only after the shrink tween means a back press during the
                    // shrink still reaches this popup; HidePopup then returns at once because
                    // isOpen is already false.
                    UnSubscribeFromBackButtonEvent();
                });
    }

    private void OnTrophyButtonClick(int index, MissionData challengeData, Vector3 position)
    {
        if (m_show)
        {
            HidePopup();
        }
        else
        {
            ShowPopup(position, 4f, null, true, false);
        }
    }

    [Inject]
    public TabTale.BackButtonService backButtonService { get; set; }

    public void SubscribeToBackButtonEvent()
    {
        this.backButtonService.AddListener(this);
    }

    public void UnSubscribeFromBackButtonEvent()
    {
        this.backButtonService.RemoveListener(this);
    }

    /// <summary>
    /// Always reports the press as handled, even when HidePopup returned early.
    /// </summary>
    public bool HandleBackButtonPress()
    {
        return OnBackButtonPress();
    }

    protected virtual bool OnBackButtonPress()
    {
        HidePopup();

        return true;
    }

    /// <summary>
    /// Contest enters the date scene only when the mission is complete. SceneMission toggles the
    /// popup from m_button's position with a 4 s auto-hide.
    /// </summary>
    private void OnTallenorUINormalButtonClick(CocoUINormalButton button)
    {
        MissionData missionData = MissionController.GetInstance().GetCurMissionData();
        if (missionData == null)
        {
            return;
        }
        if (button.ButtonKey == "Contest")
        {
            if (missionData.MissionIsComplete())
            {
                CocoMainController.EnterScene(missionData.DateSceneID);
            }
        }
        else if (button.ButtonKey == "SceneMission")
        {
            if (m_show)
            {
                HidePopup();
            }
            else
            {
                ShowPopup(m_button.transform.position, 4f, null, true, false);
            }
        }
    }
    /// <summary>
    /// Cleared by the first slide-in, so the slide plays at most once per popup instance.
    /// </summary>
    bool isFirstOpenPopup = true;
}
