using System;
using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// The date-game win popup ("DateGameWinPopup"). It finishes the tutorial step the date belonged to,
/// shows the time left, flies one heart per share of the pre-fill bonus and one star per 5 s left into
/// the time-bonus gift, then offers Continue. OnPopupOpen gets the Cupid's slot once the popup has
/// grown in; OnPopupClose(true) fires when it closes.
/// </summary>
public class DateGameWinPopup : CocoGenericPopupBase
{
    [Inject]
    public GameRecordStateModel RecordStateModel { get; set; }

    [SerializeField]
    private Transform m_CupidSlot;
    [SerializeField]
    private DateGameWinPopupGift m_Gift;
    [SerializeField]
    private DateGameWinPopupHeartControl m_HeartControl;
    [SerializeField]
    private Image m_TimeProgress;
    [SerializeField]
    private GameObject m_ContinueButton;

    public Action<Transform> OnPopupOpen = (cupidSlot) => { };
    public Action<bool> OnPopupClose = (result) => { };

    /// <summary>The scene's Cupid, which flies onto m_CupidSlot.</summary>
    public CocoRoleEntity m_CupidRole;

    /// <summary>The pre-fill bonus exp this date earned; hearts fly for it.</summary>
    public int TaskExp { get; set; }

    private float m_TimeLeftRate;
    private float m_SurplusTime;
    private bool m_ShowGift;

    /// <summary>pPre: share of the time limit left (0..1); pSurplusTime: seconds left.</summary>
    public void SetSceneInit(float pPre, float pSurplusTime)
    {
        m_TimeLeftRate = pPre;
        m_SurplusTime = pSurplusTime;
    }

    protected override void Init()
    {
        base.Init();
        if (m_TimeProgress != null)
        {
            m_TimeProgress.fillAmount = m_TimeLeftRate;
        }
        if (m_ContinueButton != null)
        {
            m_ContinueButton.SetActive(false);
        }

        // The time-bonus gift starts with the third tutorial date, where it stays on screen.
        m_ShowGift = RecordStateModel.IsFirstTaskComplete && RecordStateModel.IsSecondTaskComplete;
        if (m_Gift != null)
        {
            m_Gift.isThirdFlow = m_ShowGift && !RecordStateModel.IsThirdTaskComplete;
            m_Gift.Init(m_SurplusTime);
            m_Gift.HideAllUI();
        }

        // Winning a tutorial date finishes its step.
        if (!RecordStateModel.IsFirstTaskComplete)
        {
            RecordStateModel.IsFirstTaskComplete = true;
        }
        else if (!RecordStateModel.IsSecondTaskComplete)
        {
            RecordStateModel.IsSecondTaskComplete = true;
        }
        else if (!RecordStateModel.IsThirdTaskComplete)
        {
            RecordStateModel.IsThirdTaskComplete = true;
        }
    }

    protected override void OnShowFinished()
    {
        base.OnShowFinished();
        OnPopupOpen(m_CupidSlot != null ? m_CupidSlot : transform);
        if (m_HeartControl != null)
        {
            m_HeartControl.Init(TaskExp);
        }
        if (m_Gift != null && m_ShowGift)
        {
            m_Gift.ShowAllUI();
            StartCoroutine(m_Gift.StartFlyStar(ShowContinue));
        }
        else
        {
            ShowContinue();
        }
    }

    private void ShowContinue()
    {
        if (m_ContinueButton != null)
        {
            m_ContinueButton.SetActive(true);
        }
    }

    private bool m_CloseReported;

    protected override void ClosePopup()
    {
        if (!m_CloseReported)
        {
            m_CloseReported = true;
            OnPopupClose(true);
        }
        base.ClosePopup();
    }
}
