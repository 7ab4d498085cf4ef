/*
 * Drives the mission card popup on the map. Show places the card at a world point and tweens it to
 * its local origin while it scales up. It fills the card through Fresh from MissionController's
 * current mission, then may open a cupid dialog. HidePoup tweens the card back to the stored
 * origin at scale zero and deactivates it. Touch input is blocked for both 0.5 s tweens and
 * re-enabled in their completion callbacks. Button clicks, RV and store updates, and the back
 * button lead to hiding the card, entering the date scene, or rebuilding the task list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia.Localization;
using TabTale;
using Game;
using System;
using ZenmeNia;

public class MissionPopup : GameView, IBackButtonListener
{
    [SerializeField]
    GameObject m_parent;
    [SerializeField]
    Image m_mainEntityHead;
    [SerializeField]
    Image m_secondEntityHead;
    [SerializeField]
    Text m_name;
    [SerializeField]
    Text m_score;
    [SerializeField]
    GameObject m_heart;
    [SerializeField]
    GameObject m_scoreParticle;
    [SerializeField]
    GameObject m_dateButton;
    [SerializeField]
    GameObject m_dateButtonCache;
    [SerializeField]
    TaskUI[] m_tasks;
    [SerializeField]
    Text m_MissionDiffText;
    [SerializeField]
    Transform m_cupidTransform;
    [SerializeField]
    GameObject m_CloseButton;
    [SerializeField]
    GameObject m_skipButton;
    [SerializeField]
    Image m_locationSpr;
    [SerializeField]
    Text m_debugText;
    [SerializeField]
    RectTransform m_canvas;
    [SerializeField]
    RectTransform m_iphoneAdapter;
    [SerializeField]
    Text m_dateLocation;
    [SerializeField]
    GameObject m_skipTaskTip;

    [SerializeField]
    GameObject m_timeGo;
    [SerializeField]
    Text m_timeText;

    /// <summary>
    /// World position of the first task's child-task label, sent through
    /// missionPopupOpenWithSubTask once the card finishes scaling in.
    /// </summary>
    Vector3 m_childTaskGuidePosition;
    bool hasChildTask = false;

    [Inject]
    public CocoUIButtonClickSignal ButtonClickSignal { get; set; }
    [Inject]
    public GameRecordStateModel recordStateModel { get; set; }
    [Inject]
    public GameGlobalData gameGlobalData { get; set; }
    [Inject]
    public MissionPopupOpenWithSubTask missionPopupOpenWithSubTask { get; set; }
    [Inject]
    public UpdateRvStatusSignal updateRvStatusSignal { get; set; }

    [Inject]
    public CocoStoreUpdateStateSignal StoreUpdateStateSignal { get; set; }

    /// <summary>
    /// Read-only access to the serialized cupid anchor transform.
    /// </summary>
    public Transform MissionCupidNode
    {
        get
        {
            return m_cupidTransform;
        }
    }

    /// <summary>
    /// Mission id last loaded by Fresh(int). The FixedUpdate timer and the Date button both look
    /// the mission up by this id rather than by the current selection.
    /// </summary>
    int m_missionID;
    /// <summary>
    /// World point the card opened from. HidePoup moves the card back here so it shrinks into its
    /// origin.
    /// </summary>
    Vector3 m_position;

    protected override void AddListeners()
    {
        base.AddListeners();
        ButtonClickSignal.AddListener(OnButtonClick);
        updateRvStatusSignal.AddListener(UpdateRVState);
        StoreUpdateStateSignal.AddListener(UpdateRVState);
    }

    protected override void RemoveListeners()
    {
        // The back button listener is removed before the base teardown so the service no longer
        // references this view once its listeners are gone.
        UnSubscribeFromBackButtonEvent();
        base.RemoveListeners();

        ButtonClickSignal.RemoveListener(OnButtonClick);
        updateRvStatusSignal.RemoveListener(UpdateRVState);
        StoreUpdateStateSignal.RemoveListener(UpdateRVState);
    }
    /// <summary>
    /// True from Show until the hide tween completes. ShowPopup reads it to choose between opening,
    /// closing and switching.
    /// </summary>
    public bool m_show = false;

    /// <summary>
    /// When the card is already open, isSwitch closes it and reopens it at the new position after
    /// the close tween, subscribing the back button again. Without isSwitch the call just closes it.
    /// The back button is subscribed first even on that path, and HidePoup removes it again.
    /// </summary>
    public void ShowPopup(Vector3 position, bool isSwitch)
    {
        SubscribeToBackButtonEvent();

        if (m_show)
        {
            if (isSwitch)
            {
                // Runs from HidePoup's completion callback, after m_show is cleared and the object
                // is deactivated, so Show reactivates the card from a closed state.
                Action action = () =>
                {
                    SubscribeToBackButtonEvent();
                    Show(position);
                };

                HidePoup(action);
                return;
            }

            HidePoup(null);
            return;
        }

        Show(position);
    }

    /// <summary>
    /// Invoked as soon as a hide starts, not when the shrink animation ends.
    /// </summary>
    public System.Action HideAction;

    public void HidePoup(Action endAction)
    {
        UnSubscribeFromBackButtonEvent();
        CocoAudio.PlaySound("sound_effect/button_click_01", false);

        // Input stays blocked until the scale tween's completion callback turns it back on.
        CocoMainController.Instance.TouchEnable = false;
        
        // The move and scale tweens run together for 0.5 s, so the card shrinks toward the point
        // it opened from.
        LeanTween.move(m_parent, m_position, 0.5F);
        LeanTween.scale(m_parent, Vector3.zero, 0.5F).setOnComplete(() =>
            {
                m_show = false;
                // Deactivating only after the tween keeps the card visible while it shrinks.
                gameObject.SetActive(m_show);
                CocoMainController.Instance.TouchEnable = true;
                if (endAction != null)
                {
                    endAction();
                }
            });

        // HideAction and the dialog hide happen right away, while the shrink animation is still
        // running.
        if (HideAction != null)
        {
            HideAction();
        }

        HideCupidDialog();
    }

    void Show(Vector3 position)
    { 
        m_skipTaskTip.SetActive(false);

        CocoMainController.Instance.TouchEnable = false;
        CocoAudio.PlaySound("sound_effect/pop", false);
        m_show = true;

        // The close button stays hidden until the first task is complete. OnBackButtonPress also
        // checks this button, so the back key cannot dismiss the card before then either.
        m_CloseButton.SetActive(recordStateModel.IsFirstTaskComplete);

        m_position = position;

        // The object is activated before Fresh because Fresh starts the FreshHead coroutine, and
        // Unity cannot start a coroutine on an inactive object.
        gameObject.SetActive(m_show);

        // The selected index is passed as the mission id that Fresh stores in m_missionID.
        Fresh(Singleton<MissionController>.GetInstance().CurSelectMissionIndex);

        // The card starts at the given world point at scale zero, then moves to its local origin
        // while growing, so it appears to grow out of that point.
        m_parent.transform.position = position;
        m_parent.transform.localScale = Vector3.zero;
        LeanTween.moveLocal(m_parent, Vector3.zero, 0.5F);

        MissionData missionData = Singleton<MissionController>.GetInstance().GetCurMissionData();
        if (missionData == null)
        {
            HidePoup(null);
            return;
        }
        
        // A completed mission without a pending dialog gets a roll. Random.Range(0f, 1f) falls
        // below 0.33 about a third of the time, and once the flag is set it stays true.
        if (missionData.MissionIsComplete() && !missionData.m_needShowDialog)
        {
            missionData.m_needShowDialog = UnityEngine.Random.Range(0f, 1f) < 0.33f;
        }

        LeanTween.scale(m_parent, Vector3.one, 0.5F).setOnComplete(() =>
            {
                CocoMainController.Instance.TouchEnable = true;
                // The sub-task guide fires only when the first task is complete, the sub-task
                // screen has never been opened and the mission's real id is 4. It dispatches the
                // position of the first task that has a child task and then stops looking.
                if (recordStateModel.IsFirstTaskComplete 
                    && !recordStateModel.IsFirstOpenSubTask
                    && missionData.m_realID == 4)
                {
                    for (int i = 0; i < m_tasks.Length; i++)
                    {
                        if (m_tasks[i].HasChildTask)
                        {
                            m_childTaskGuidePosition = m_tasks[i].m_childTaskName.transform.position;
                            missionPopupOpenWithSubTask.Dispatch(m_childTaskGuidePosition);
                            break;
                        }
                    }
                }
            });
        if (hasChildTask 
            && !recordStateModel.IsFirstOpenSubTask 
            && recordStateModel.IsFirstTaskComplete)
        {
            Debug.LogError("sss");
        }
        else
        {
            ShowCupidDialog();
        }

        // The debug label is visible only in god mode and shows the cupid mission level.
        if (m_debugText != null)
        {
            m_debugText.gameObject.SetActive(CocoDebugSettingsData.Instance.IsGodModeEnabled);
            m_debugText.text = Singleton<CupidLevelControl>.GetInstance().GetMissionLevel().ToString();
        }
    }

    /// <summary>
    /// A null lookup leaves the card unchanged, because Fresh(MissionData) returns early on null.
    /// </summary>
    void Fresh(int missionID)
    {
        m_missionID = missionID;
        MissionData data = Singleton<MissionController>.GetInstance().GetMissionDataByID(m_missionID);
        Fresh(data, true);
    }

    /// <summary>
    /// Updates the countdown text on every physics step while the timer object is active. Fresh and
    /// UpdateRVState switch that object on and off.
    /// </summary>
    void FixedUpdate()
    {
        if (m_timeGo.activeSelf)
        {
            m_timeText.text = Singleton<MissionController>.GetInstance().GetTimeCountText(m_missionID);
        }
    }

    public void Fresh(MissionData data, bool fressHead = true)
    {
        if (data == null)
        {
            return;
        }
        
        SetText(m_name, data.GetBothEntityName());
        // The score shows the mission-complete experience from the level config with a plus sign;
        // a value of 50 shows as "+50".
        SetText(m_score, string.Format("+{0}", Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetMissionCompleteExp()));

        if (m_scoreParticle != null)
        {
            m_scoreParticle.SetActive(Singleton<MissionController>.GetInstance().HasGoldMission());
        }

        // During a gold mission, the score and heart pulse to 1.1 scale in a 0.5 s ping-pong loop.
        // Otherwise their tweens are cancelled and their scale is reset to one, so they don't stay
        // mid-pulse.
        if (Singleton<MissionController>.GetInstance().HasGoldMission())
        {
            LeanTween.scale(m_score.gameObject, Vector3.one * 1.1f, 0.5f).setEaseInOutSine().setLoopPingPong();
            LeanTween.scale(m_heart.gameObject, Vector3.one * 1.1f, 0.5f).setEaseInOutSine().setLoopPingPong();
        }
        else
        {
            LeanTween.cancel(m_score.gameObject);
            LeanTween.cancel(m_heart.gameObject);
            m_score.transform.localScale = Vector3.one;
            m_heart.transform.localScale = Vector3.one;
        }

        if (m_timeGo != null)
        {
            // The timer appears only for a gold mission whose time bar check also passes.
            m_timeGo.SetActive(data.IsGoldMission() && data.CheckTimeBarActive());
        }


        if (m_skipButton != null)
        {
            // More than 8 created missions are needed, so the skip button first appears on the
            // 9th. FreshTaskUI may hide it again below.
            bool show = recordStateModel.IsFirstTaskComplete 
                && recordStateModel.CreateMissionCount > 8;
            m_skipButton.gameObject.SetActive(show);
        }

        if (m_MissionDiffText != null)
        {
            SetText(m_MissionDiffText, data.dateGameMissionData.difficult.ToString());
            // The difficulty text is always written, but the label is shown only while the debug
            // difficulty flag is on.
            m_MissionDiffText.gameObject.SetActive(MissionFactory.Debug_OpenMissionDufficult);
        }

        if (m_locationSpr != null)
        {
            float rate = m_canvas.GetWidth() / m_canvas.GetHeight();
            string path;
            path = "mission_pop";
            // The sprite is loaded from the "mission_pop" folder joined with the mission's sketch
            // path by a slash.
            m_locationSpr.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(string.Format("{0}/{1}", path, data.dateGameMissionData.sceneData.sketchPath));
        }
        if (m_dateLocation != null)
        {
            m_dateLocation.text = GameLocalization.Get("txt_task_location");
        }

        FreshTaskUI(data.GetTaskData());

        // Passing false skips the portrait coroutine and keeps the current heads.
        if (fressHead)
        {
            StartCoroutine(FreshHead(data));
        }
        
        if (m_dateButtonCache != null)
        {
            // The cache button and the date button are mutually exclusive. The date button shows
            // only once the mission is complete.
            m_dateButtonCache.gameObject.SetActive(!data.MissionIsComplete());
        }
        if (m_dateButton != null)
        {
            m_dateButton.gameObject.SetActive(data.MissionIsComplete());
            // The pulse is started whether or not the button is active; it is only seen once the
            // mission is complete.
            LeanTween.scale(m_dateButton, Vector3.one * 1.1f, 0.5f).setLoopPingPong();
        }
    }

    void SetText(Text text, string info)
    {
        if (text != null)
        {
            text.text = info;
        }
    }

    /// <summary>
    /// Maps the task list onto the fixed slots in order and hides any slot past the list's count,
    /// so an empty list hides every slot. Two position tables are used, chosen by canvas aspect
    /// ratio.
    /// </summary>
    void FreshTaskUI(List<TaskData> tasks)
    {
        hasChildTask = false;
        // Stays true until the first task in the Accepted state is found. Only that task gets the
        // go-button pulse, and the flag then decides the skip button below.
        bool isFirstTask = true;

        if (m_tasks != null)
        {
            Vector3 tmpLocalPos = Vector3.zero;
            for (int i = 0; i < m_tasks.Length; i++)
            {
                TaskData taskData = null;
                if (i < tasks.Count)
                {
                    taskData = tasks[i];
                }
                m_tasks[i].gameObject.SetActive(taskData != null);
                if (taskData == null)
                {
                    continue;
                }

                m_tasks[i].NormalFrssTaskUI(taskData);
                m_tasks[i].CancelGoButtonTween();

                if (isFirstTask)
                {
                    if (taskData.m_completeState == ETaskCompleteState.Accepted)
                    {
                        isFirstTask = false;
                        m_tasks[i].PlayGoButtonTween();
                    }
                }

                // The ratio is width over height. A 1024x768 canvas gives 1.33 and uses the
                // compact table, while 1334x750 gives about 1.78 and uses the wide one.
                float rate = m_canvas.GetWidth() / m_canvas.GetHeight();
                if (rate < 1.75f)
                {
                    Vector3 tmpV3 = taskData.HasChildTask ? new Vector3(9.25f, -58.5f, 0f) : new Vector3(9.25f, -25f, 0f);
                    m_tasks[i].m_splitLine.transform.localPosition = tmpV3;

                    // Positions are chained. Slot 0 stays where it is but sets slot 1's position
                    // from whether it has a child task, and slot 1 then sets slot 2's. For
                    // example, slot 0 without a child task puts slot 1 at (1.5, -62.21); if slot 1
                    // has one, slot 2 lands at (3, -142.21).
                    if (i == 0)
                    {
                        tmpLocalPos = taskData.HasChildTask ? new Vector3(1.5f, -85.8f, 0f) : new Vector3(1.5f, -62.21f, 0f);
                    }

                    if (i == 1)
                    {
                        m_tasks[i].transform.localPosition = tmpLocalPos;
                        tmpLocalPos = taskData.HasChildTask ? tmpLocalPos - new Vector3(-1.5f, 80f, 0f) : tmpLocalPos - new Vector3(-1.5f, 55f, 0f);
                    }
                    if (i == 2)
                    {
                        m_tasks[i].transform.localPosition = tmpLocalPos;
                    }
                }
                else
                {
                    // The wide table uses larger gaps. For example, slot 0 with a child task puts
                    // slot 1 at (0, -114); if slot 1 has none, slot 2 goes to (1.5, -204).
                    Vector3 tmpV3 = taskData.HasChildTask ? new Vector3(30.7f, -115.3f, 0f) : new Vector3(30.7f, -47.1f, 0f);
                    m_tasks[i].m_splitLine.transform.localPosition = tmpV3;

                    if (i == 0)
                    {
                        tmpLocalPos = taskData.HasChildTask ? new Vector3(0f, -114f, 0f) : new Vector3(0f, -48f, 0f);
                    }

                    if (i == 1)
                    {
                        m_tasks[i].transform.localPosition = tmpLocalPos;
                        tmpLocalPos = taskData.HasChildTask ? tmpLocalPos - new Vector3(-1.5f, 160f, 0f) : tmpLocalPos - new Vector3(-1.5f, 90f, 0f);
                    }
                    if (i == 2)
                    {
                        m_tasks[i].transform.localPosition = tmpLocalPos;
                    }
                }
            }
        }


        // This step can only hide an active skip button. It stays visible only when some task is
        // in the Accepted state.
        if (m_skipButton != null && m_skipButton.active)
        {
            m_skipButton.gameObject.SetActive(!isFirstTask);
        }
    }

    /// <summary>
    /// Hides the second head, sets the main head right away, then shows the second head after 0.3
    /// s. Both are sized to 120x120. Each sprite call is also handed a callback that assigns
    /// whatever sprite it later receives.
    /// </summary>
    IEnumerator FreshHead(MissionData data)
    {
        if (m_secondEntityHead != null)
        {
            m_secondEntityHead.gameObject.SetActive(false);
        }

        if (m_mainEntityHead != null && data != null)
        {
            m_mainEntityHead.sprite = data.MainEntitySprite(FreshMainEntityHead);
            RectTransform tmpRT = m_mainEntityHead.GetComponent<RectTransform>();
            tmpRT.sizeDelta = new Vector2(120f, 120f);
        }
        yield return new WaitForSeconds(0.3f);
        if (m_secondEntityHead != null && data != null)
        {
            m_secondEntityHead.gameObject.SetActive(true);
            m_secondEntityHead.sprite = data.SecondEntitySprite(FreshSecondEntityHead);
            RectTransform tmpRT = m_secondEntityHead.GetComponent<RectTransform>();
            tmpRT.sizeDelta = new Vector2(120f, 120f);
        }
    }

    void FreshMainEntityHead(Sprite head)
    {
        if (m_mainEntityHead != null)
        {
            m_mainEntityHead.sprite = head;
        }
    }

    void FreshSecondEntityHead(Sprite head)
    {
        if (m_secondEntityHead != null)
        {
            m_secondEntityHead.sprite = head;
        }
    }

    /// <summary>
    /// Buttons are told apart by their ButtonKey string, and unknown keys are ignored. SkipTasks
    /// only hides the skip tip.
    /// </summary>
    void OnButtonClick(CocoUINormalButton button)
    {
        if (button == null || button.ButtonKey == null)
        {
            return;
        }
        if (button.ButtonKey.Equals("CloseMission"))
        {
            HidePoup(null);
        }
        else if (button.ButtonKey.Equals("SkipTasks"))
        {
            m_skipTaskTip.SetActive(false);
        }
        else if (button.ButtonKey.Equals("Date"))
        {
            // Uses the stored m_missionID and logs the mission start before switching to the date
            // scene.
            MissionData data = Singleton<MissionController>.GetInstance().GetMissionDataByID(m_missionID);
            DateGameToolKit.DDNAMissionStarted(data);
            CocoMainController.EnterScene(data.DateSceneID);
        }
    }

    /// <summary>
    /// Builds the cupid's text for the current mission, and only after the first task is complete.
    /// A mission's problem is used once because its flag is cleared here, and the purchase tip
    /// below can replace it.
    /// </summary>
    private void ShowCupidDialog()
    {
        GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
        if (record.IsFirstTaskComplete == false)
        {
            return;
        }

        MissionData data = Singleton<MissionController>.GetInstance().GetCurMissionData();
        if (data == null)
        {
            return;
        }

        string problem = string.Empty;
        string showKey = string.Empty;
        string diaLogKey = string.Empty;
        if (data.m_needShowProblem)
        {
            problem = data.Problem;
            diaLogKey = data.m_problem;
            data.m_needShowProblem = false;
            showKey = data.m_problem;
        }
        // When more than 8 missions exist and neither the Tasks nor the FullVersion item is
        // bought, the first pass records a key and replaces the text with the skip-makeover tip.
        // Later passes only show the skip tip after a failed kiss, and clear that flag.
        if (recordStateModel.CreateMissionCount > 8
            && gameGlobalData.IsPurchased(TallenorStoreID.Tasks) == false
            && gameGlobalData.IsPurchased(TallenorStoreID.FullVersion) == false)
        {
            if (!recordStateModel.HasKey("ShowMakeOverTip"))
            {
                recordStateModel.SetData("ShowMakeOverTip", true);
                problem = GameLocalization.Get("txt_tutorial_skip_makeover_cupid");
                diaLogKey = "txt_tutorial_skip_makeover_cupid";
                m_skipTaskTip.SetActive(true);
            }
            else if (record.LastKissFail)
            {
                record.LastKissFail = false;
                m_skipTaskTip.SetActive(true);
            }
        }
        // Nothing is shown when there is no text, or when the text equals its own key.
        if (string.IsNullOrEmpty(problem) || problem == showKey)
        {
            return;
        }
        // The dialog is anchored near the left edge at y 340, stays until clicked, and drops the
        // English font to 32 for texts of 45 or more characters.
        CocoStoryDialogDataModel cocoDialogModel = CocoStoryDialogDB.MissionLeft(diaLogKey, new string[] { problem });
        float x = GetX();
        cocoDialogModel.itemRootPosition = new Vector3(x, 340f, 0f);
        cocoDialogModel.autoClose = false;
        cocoDialogModel.canClickDialogClose = true;
        cocoDialogModel.hasMask = true;
        cocoDialogModel.tipEnable = false;
        if (problem.Length >= 45)
        {
            cocoDialogModel.englishFontSize = 32;
        }

        // Kept so that HideCupidDialog asks the manager to hide a dialog only after one has been
        // shown.
        m_dataModel = cocoDialogModel;

        StartCoroutine(CocoStoryDialogManager.Instance.ShowDialog(cocoDialogModel));
        // Saving after m_needShowProblem is cleared keeps that flag cleared in the stored
        // missions.
        Singleton<MissionController>.GetInstance().SaveMission();
    }

    /// <summary>
    /// x = -width/2 + 60 + anchorMin.x * width. For width 1334 and anchorMin.x 0.05, that is -667 +
    /// 60 + 66.7 = -540.3. Returns 0 without a canvas.
    /// </summary>
    private float GetX()
    {
        if (m_canvas != null)
        {
            float width = m_canvas.GetWidth();
            float borderPadding = m_iphoneAdapter.anchorMin.x * width;
            float x = -width * 0.5f + 60f + borderPadding;
            return x;
        }
        return 0f;
    }

    CocoStoryDialogDataModel m_dataModel;

    private void HideCupidDialog()
    {
        if (m_dataModel == null)
        {
            return;
        }
        CocoStoryDialogManager.Instance.HideDialog();
    }

    /// <summary>
    /// Hides the timer and rebuilds only the task slots of the current mission; labels and heads
    /// are left as they are.
    /// </summary>
    private void UpdateRVState()
    {
        if (m_timeGo != null)
        {
            m_timeGo.SetActive(false);
        }

        MissionData missionData = Singleton<MissionController>.GetInstance().GetCurMissionData();
        if (missionData != null)
            FreshTaskUI(missionData.GetTaskData());
    }  

    [Inject]
    public TabTale.BackButtonService backButtonService {get;set;}

    public void SubscribeToBackButtonEvent()
    {
        backButtonService.AddListener(this);
    }

    public void UnSubscribeFromBackButtonEvent()
    {
        backButtonService.RemoveListener(this);
    }

	public bool HandleBackButtonPress()
	{
		return OnBackButtonPress();
	}

	/// <summary>
	/// Returns true, meaning handled, while touch is disabled, so a back press during a tween does
	/// nothing. Returns false, leaving the press unhandled, while the close button is hidden.
	/// </summary>
	protected virtual bool OnBackButtonPress()
	{
		if (CocoMainController.Instance != null && !CocoMainController.Instance.TouchEnable)
			return true;
		
        if (!m_CloseButton.activeSelf)
            return false;
        else 
        {
            HidePoup(null);
            return true;
        }
    }
}
