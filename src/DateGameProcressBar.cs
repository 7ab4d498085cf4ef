/*
 * Drives a fill bar with two values: a target progress that LeanTween moves up or down at a
 * constant rate, and the displayed fill that LateUpdate eases toward it each frame. StartMoveBar
 * and StopMoveBar replace the running tween, and PauseMoveBar freezes it. Reaching almost full
 * fill sets finish and raises OnFinish once. Clicks add progress only while the static debug
 * switch is on.
 */
using System;
using UnityEngine;
using ZenmeNia;
using strange.extensions.mediation.impl;
using Game;
using UnityEngine.UI;
using TabTale.Plugins.Ads;
using UnityEngine.EventSystems;

public class DateGameProcressBar : TabTale.GameView,IPointerClickHandler
{
    #region Extenel Data
    /// <summary>
    /// Target fill that the image trails; tweens and AddInitProcress write it, and LateUpdate reads
    /// it.
    /// </summary>
    private float _procress = 0;
    public static bool Debug_OpenAdd = false;

    [SerializeField]
    private Image m_BarImage;
    [SerializeField]
    private Transform m_HeadTrans;
    [SerializeField]
    private Transform m_RootTrans;

    [SerializeField]
    private GameObject m_ProgressLight;
    [SerializeField]
    private GameObject m_HeadLight;

    [Inject]
    public GameRecordStateModel RecordState { get; set; }
    #endregion

    #region Interface
    private float _upTime = 20;
    private float _downTime = 20;
    GameObject _ProcressBarTween;
    Transform tHead;
    bool isPause = false;

    public bool finish { get; set; }

    public Action OnFinish = ()=> { };

    public Transform Head
    {
        get
        {
            return m_HeadTrans;
        }
    }

    public Transform Root
    {
        get
        {
            return m_RootTrans;
        }
    }

    public bool stopUpdate { get; set; }

    /// <summary>
    /// Copies the shown fill into the target, so the bar stops easing and later tweens start from
    /// what is on screen.
    /// </summary>
    public void SynchProgress()
    {
        _procress = m_BarImage.fillAmount;
    }
    #endregion

    #region NativeMethod
    protected override void Awake()
    {
        base.Awake();
        m_BarImage.fillAmount = 0;
        // A bare GameObject that only owns the progress tween, so LeanTween.cancel on it stops
        // that tween without touching other tweens on this object.
        _ProcressBarTween = new GameObject("_ProcressBarTween");
        m_ProgressLight.SetActive(false);
        m_HeadLight.SetActive(false);
    }

    void LateUpdate()
    {
        if (finish)
            return;
        if (stopUpdate)
            return;
        // Exponential ease: each frame closes about 3 × deltaTime of the gap, for example roughly
        // 5% of the remaining distance at 60 fps.
        m_BarImage.fillAmount = Mathf.Lerp(m_BarImage.fillAmount, _procress,Time.deltaTime*3);
        // Snapping above 0.99 avoids waiting on the slow tail of the ease. The finish flag set in
        // Finish stops later frames from reaching this again.
        if (m_BarImage.fillAmount > 0.99f)
        {
            m_BarImage.fillAmount = 1;
            Finish();
        }
    }

    public float progressAmount
    {
        get
        {
            return m_BarImage.fillAmount;
        }
    }

    void Finish()
    {
        finish = true;
        OnFinish();
    }

    public void AddInitProcress(float pProcress)
    {
        _procress += pProcress;
    }

    public void SetUpTime(float pTime)
    {
       _upTime = pTime;
    }

    public void SetDownTime(float pTime)
    {
        _downTime = pTime;
    }

    /// <summary>
    /// Duration scales with the remaining distance, so the rate stays one full bar per _upTime.
    /// From 0.25 with _upTime 20, the tween covers 0.75 in 20 × 0.75 = 15 s. The lights are
    /// switched on even when finish or pause then keeps the tween from starting.
    /// </summary>
    public void StartMoveBar()
    {
        var tMoveVal = _procress;

        LightEnable(true);

        LeanTween.cancel(_ProcressBarTween);
        if (finish)
            return;
        if (isPause)
            return;
        LeanTween.value(_ProcressBarTween, tMoveVal, 1, _upTime * (1 - tMoveVal)).setOnUpdate(UpdateBarProcress);
    }

    /// <summary>
    /// Pausing only cancels the tween and dims the lights. Unpausing does not restart it, so a
    /// Start or Stop call is needed afterwards.
    /// </summary>
    public void PauseMoveBar(bool pEnable)
    {
        isPause = pEnable;
        if (pEnable)
        {
            LightEnable(false);
            var tMoveVal = _procress;
            LeanTween.cancel(_ProcressBarTween);
        }
    }

    /// <summary>
    /// The same constant-rate rule applies downward: from 0.25 with _downTime 20, the bar drains to
    /// 0 in 20 × 0.25 = 5 s.
    /// </summary>
    public void StopMoveBar()
    {
        LightEnable(false);
        var tMoveVal = _procress;
        LeanTween.cancel(_ProcressBarTween);
        if (finish)
            return;
        if (isPause)
            return;
        LeanTween.value(_ProcressBarTween, tMoveVal, 0, _downTime * (tMoveVal)).setOnUpdate(UpdateBarProcress);
    }

    void UpdateBarProcress(float pVal)
    {
        _procress = pVal;
    }

    /// <summary>
    /// Until the first task is recorded as complete, requests to turn the lights off are ignored,
    /// so once lit they stay on.
    /// </summary>
    public void LightEnable(bool pEnable)
    {
        if (!RecordState.IsFirstTaskComplete)
        {
            if (!pEnable)
            {
                return;
            }
        }
        m_ProgressLight.SetActive(pEnable);
        m_HeadLight.SetActive(pEnable);
        
    }
    #endregion
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug_AddProcress();
    }

    /// <summary>
    /// Each click adds 0.4 to the target, but only while the static Debug_OpenAdd is true.
    /// </summary>
    void Debug_AddProcress()
    {
        if(Debug_OpenAdd)
        {
            AddInitProcress(0.4f);
        }
    }


    public void ShowPowerAddEffect()
    {
    }
}
