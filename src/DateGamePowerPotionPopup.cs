/*
 * Popup shown before a date game that lets the player spend a power potion. InitPowerState picks a
 * button state from the saved count, the LovePotion purchase, account age and rewarded video
 * readiness, and InitUI shows the matching panel. The use button then opens the store, requests a
 * rewarded video, or toggles potion selection. The count drops only in ClosePopup, which reports
 * the choice through OnPowerPopupClose. While the fourth task is pending, close is hidden and back
 * selects the potion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using Game;
using ZenmeNia;
using ZenmeNia.Localization;
using TabTale;

public class DateGamePowerPotionPopup : CocoGenericPopupBase, ICocoLockableStateControl
{
    /// <summary>
    /// Receives whether a potion was selected. It is invoked from ClosePopup just before the object
    /// is destroyed, and the empty default lets it be invoked with no subscriber.
    /// </summary>
    public Action<bool> OnPowerPopupClose = (b) => { };
    [SerializeField]
    private Text Title_text;
    [SerializeField]
    private Text Number_text;
    [SerializeField]
    private Text Content_text;
    [SerializeField]
    private Text PlayBtn_text;
    public DateGameProwerPotionFly flyEffect;
    public DateGameProwerPotionReplayEffect replayEffect;
    [SerializeField]
    private GameObject potionbg_up;
    [SerializeField]
    private GameObject Hard_Root;
    [SerializeField]
    private GameObject m_CloseButton;
    [SerializeField]
    private GameObject potionbg_down;
    [SerializeField]
    private GameObject potioncount_add;
    [SerializeField]
    private GameObject potioncount_num;
    [SerializeField]
    private GameObject potioncount_use;
    [SerializeField]
    private GameObject play_btn;
    [SerializeField]
    private GameObject potioncount_RV;
    [SerializeField]
    private GameObject popup_mask;
    [SerializeField]
    private CocoTweenScale m_PowerButtonTweenScale;
    [SerializeField]
    private GameObject handTip;

    private int _RVAddPowerNumber = 1;

    #region Inject
    [Inject]
    public GameRecordStateModel RecordStateModel { get; set; }

    [Inject]
    public CocoStoreControl m_StoreControl { get; set; }

    [Inject]
    public CocoStoreUpdateStateSignal StoreUpdateSingle { get; set; }

    [Inject]
    public UpdateRvStatusSignal refreshRvSignal { get; set; }
    #endregion

    #region setting
    private int powerNumber { get; set; }
    private PowerState powerState { get; set; }

    #endregion

    /// <summary>
    /// Store purchases and RV status changes both route to OnStoreUpdate, since either can change
    /// which state InitPowerState picks.
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        StoreUpdateSingle.AddListener(OnStoreUpdate);
        refreshRvSignal.AddListener(OnStoreUpdate);
    }

    protected override void RemoveListeners()
    {
        StoreUpdateSingle.RemoveListener(OnStoreUpdate);
        refreshRvSignal.RemoveListener(OnStoreUpdate);
        base.RemoveListeners();
    }

    /// <summary>
    /// True when the third task is done and the fourth is not. It is computed once in Init, so
    /// UsePower later setting IsFourthTaskComplete does not clear it for this popup.
    /// </summary>
    private bool IsFourthTask { get; set; }

    protected override void Init()
    {
        IsFourthTask = RecordStateModel.IsThirdTaskComplete && !RecordStateModel.IsFourthTaskComplete;
        base.Init();
        SetPopupTitle();
        SetContentTitle();
        SetPlayBtnText();
        InitPowerState();
        InitUI();

        m_CloseButton.SetActive(!IsFourthTask);
        play_btn.SetActive(false);

        // Shows the play button after 1.5 s unless a potion is already selected or the fourth task
        // is pending. The null check covers the popup having been destroyed in the meantime.
        LeanTween.delayedCall(1.5f, () =>
        {
            if (play_btn != null && !usePowerPotion && !IsFourthTask)
            {
                play_btn.SetActive(true);
            }
        });
        var globalData = CocoRoot.GetInstance<GameGlobalData>();
        if (replayEffect != null && globalData.isReplayDataGame)
        {
            replayEffect.PlayEffect();
        }
    }

    #region set ui
    private void SetPopupTitle()
    {
        // Shows one more than the finished count, e.g. 2 finished dates format the title with 3.
        int counts = RecordStateModel.DateGameFinishedTimes + 1;
        string txt = GameLocalization.Get("txt_date_title");
        Title_text.text = string.Format(txt, counts);
    }

    private void SetContentTitle()
    {
        string txt = GameLocalization.Get("txt_date_powerup");
        Content_text.text = txt;
    }

    private void SetPlayBtnText()
    {
        string txt = GameLocalization.Get("txt_date_play");
        PlayBtn_text.text = txt;
    }
    #endregion


    private void SetPowerNumber(int pCount)
    {
        powerNumber = pCount;
        Number_text.text = powerNumber.ToString();
    }

    /// <summary>
    /// Takes the absolute gap between the first-launch ticks and now, so their order does not
    /// matter. Days truncates, e.g. 9 days 23 hours gives 9 and true, while exactly 10 days gives
    /// false.
    /// </summary>
    bool LessTenDay()
    {
        System.TimeSpan ts1 = new System.TimeSpan(RecordStateModel.FirstEnterGameGameDateTimeTicker);
        System.TimeSpan ts2 = new System.TimeSpan(System.DateTime.Now.Ticks);
        System.TimeSpan ts3 = ts1.Subtract(ts2).Duration();
        int days = ts3.Days;
        return days < 10;
    }

    /// <summary>
    /// Checks run in this order. A LovePotion purchase forces 99 potions and saves that value.
    /// Otherwise a positive count shows the number. With no potions, RV is offered only within ten
    /// days of first launch, when NoAds is not bought and RV is ready; in every other case the
    /// state is Add.
    /// </summary>
    private void InitPowerState()
    {
        SetPowerNumber(RecordStateModel.PowerNumber);

        if (m_StoreControl.IsPurchased(TallenorStoreID.LovePotion))
        {
            SetPowerNumber(99);
            RecordStateModel.PowerNumber = 99;
            powerState = PowerState.ShowNumber;
        }
        else if (powerNumber > 0)
        {
            powerState = PowerState.ShowNumber;
        }
        else
        {
            if (LessTenDay())
            {
                if (m_StoreControl.IsPurchased(TallenorStoreID.NoAds) || !CocoMainController.AdsControl.RVReady)
                {
                    powerState = PowerState.Add;
                }
                else
                {
                    powerState = PowerState.RV;
                }
            }
            else
            {
                powerState = PowerState.Add;
            }
        }
    }

    private void InitUI()
    {
        MissionData mission = Singleton<MissionController>.
            GetInstance().GetCurMissionData();

        if (mission != null)
        {
            Hard_Root.SetActive(mission.dateGameMissionData.sceneLevelData.isHard);
        }
        else
        {
            Hard_Root.SetActive(false);
        }
        potioncount_add.SetActive(powerState == PowerState.Add);
        potioncount_num.SetActive(powerState == PowerState.ShowNumber);
        potioncount_RV.SetActive(powerState == PowerState.RV);
    }

    protected override void OnButtonClickWithButtonName(string buttonName)
    {
        switch (buttonName)
        {
            case "power_popup_use":
                PlayPower();
                break;
            case "close_power_popup":
                CloseBtnClick();
                break;
            default:
                base.OnButtonClickWithButtonName(buttonName);
                break;
        }
    }


    /// <summary>
    /// Popup_Close is absorbed rather than passed to the base handler; closing goes through the
    /// close_power_popup name instead.
    /// </summary>
    protected override void OnButtonClickWithButtonId(TallenorUIButtonID buttonID)
    {
        switch (buttonID)
        {
            case TallenorUIButtonID.Popup_Close:
                break;
            default:
                base.OnButtonClickWithButtonId(buttonID);
                break;
        }
    }

    protected override void CloseBtnClick()
    {
        if (IsFourthTask)
        {
            CocoSignals.CocoCloseAllStoryDialog.Dispatch();
        }

        if (usePowerPotion)
        {
            // flyEffect moves up to m_ScaleParent's parent, so it leaves that scaled container
            // before the base close runs.
            flyEffect.transform.SetParent(m_ScaleParent.transform.parent);
        }
        base.CloseBtnClick();
    }

    /// <summary>
    /// The potion is spent only here, so toggling selection in UsePower costs nothing until the
    /// popup closes, e.g. 3 potions, selected then closed, leaves 2.
    /// </summary>
    protected override void ClosePopup()
    {
        if (usePowerPotion)
        {
            RecordStateModel.PowerNumber--;
        }

        OnPowerPopupClose(usePowerPotion);
        base.ClosePopup();
        Destroy(this.gameObject);
    }

    void PlayPower()
    {
        switch (powerState)
        {
            case PowerState.Add:
                AddPower();
                break;
            case PowerState.RV:
                ShowRV();
                break;
            case PowerState.ShowNumber:
                UsePower();
                break;
        }
    }

    private bool usePowerPotion { get; set; }
    void UsePower()
    {
        // During the fourth task a selected potion cannot be deselected.
        if(IsFourthTask && usePowerPotion)
        {
            return;
        }
        // The first use while the fourth task is open completes it, moves the hand tip and
        // dismisses story dialogs.
        if (!RecordStateModel.IsFourthTaskComplete)
        {
            play_btn.SetActive(true);
            handTip.transform.localPosition = new Vector3(50, -185, 0);
            RecordStateModel.IsFourthTaskComplete = true;
            CocoSignals.CocoCloseAllStoryDialog.Dispatch();
        }

        // Selecting shows the use panel and lower background and stops the button's scale tween.
        // Deselecting restores the number panel.
        usePowerPotion = !usePowerPotion;
        potioncount_add.SetActive(false);
        potioncount_num.SetActive(!usePowerPotion);
        potioncount_use.SetActive(usePowerPotion);

        potionbg_up.SetActive(!usePowerPotion);
        potionbg_down.SetActive(usePowerPotion);

        play_btn.SetActive(true);

        m_PowerButtonTweenScale.enabled = !usePowerPotion;
    }

    void AddPower()
    {
        CocoMainController.Instance.ShowMiniStorePopup(TallenorStoreID.LovePotion, CocoMiniStoreOpenType.ItemClickMiniStore);
        popup_mask.SetActive(false);
        // Relies on ShowMiniStorePopup having created the store immediately. The mask returns when
        // the store closes, and each tap adds another handler.
        GameObject.FindObjectOfType<GameMiniStoreManager>().onClose += () =>
        {
            popup_mask.SetActive(true);
        };
    }

    void OnStoreUpdate()
    {
        // Skipped while a potion is selected, so a refresh does not overwrite the selected-state
        // panels.
        if (usePowerPotion)
        {
            return;
        }
        InitPowerState();
        InitUI();
    }

    private float _ShowRVTime { get; set; }

    /// <summary>
    /// Ignored while a request is pending and throttled to one request per 0.5 s, e.g. taps at 3.0
    /// s and 3.3 s send only the first.
    /// </summary>
    void ShowRV()
    {
        if (CocoMainController.AdsControl.IsRVRequesting) return;
        if (Time.time - _ShowRVTime > 0.5f)
        {
            _ShowRVTime = Time.time;
            CocoMainController.AdsControl.RequesetRV(this);
        }
    }

    #region RV
    public string GetRVKey()
    {
        return "Power_Popup_RV";
    }

    /// <summary>
    /// Grants the potion, rebuilds the state (the count is now positive, so ShowNumber) and selects
    /// it at once. For example, 0 potions becomes 1 selected, and closing spends it back to 0.
    /// </summary>
    public void OnRvReleased()
    {
        RecordStateModel.PowerNumber += _RVAddPowerNumber;
        InitPowerState();
        InitUI();
        UsePower();
    }

    #endregion

    protected override void OnShowFinished()
    {
        base.OnShowFinished();
        if (!RecordStateModel.IsFourthTaskComplete)
        {
            handTip.SetActive(true);
        }
    }

    /// <summary>
    /// Always reports the back press as handled. With touch disabled it does nothing; during the
    /// fourth task with no potion selected it selects one instead of closing.
    /// </summary>
    protected override bool OnBackButtonPress()
    {
        if (m_MainController != null && m_MainController.TouchEnable == false)
        {
            return true;
        }
        if (IsFourthTask && !usePowerPotion)
        {
            UsePower();
            return true;
        }
        CloseBtnClick();
        return true;
    }
}
