/*
 * Shows a countdown timer as a draining fill image and an mm:ss label. After the first frame it
 * caches the root's resting and centre positions and hides the root. MoveToCentet shows the root
 * enlarged at the centre with a glow, and MoveToTopLeft tweens it back. StartCountDown runs one
 * tween from 1 to 0 over the set duration, driving the fill, remaining seconds and label; it
 * starts a looping alarm and glow in the last five seconds and raises OnTimeEnd on completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;
using strange.extensions.mediation.impl;
using Game;
using UnityEngine.UI;
using TabTale.Plugins.Ads;

public class DateGameTimeBar : TabTale.GameView
{
    #region Extenel Data
    [SerializeField]
    public Image m_TimeBarImage;

    [SerializeField]
    public Text m_CountDown;

    [SerializeField]
    public Transform m_Root;

    [SerializeField]
    public Transform m_Center;

    [Inject]
    public GameRecordStateModel StateModel { get; set; }

    GameObject tLeantweenGo;
    Vector3 _OriginPositon;
    Vector3 _CenterPosition;
    /// <summary>
    /// The alarm loop and glow start once the remaining seconds are at or below this value.
    /// </summary>
    private readonly float StartCountDownSoundEffectTime = 5;
    #endregion

    #region Interface
    public Action OnTimeEnd = () => { };

    float _CountDownTime = 90;

    /// <summary>
    /// Call before StartCountDown. The label shows whole seconds rounded up, so 65.2 displays
    /// 01:06.
    /// </summary>
    public void SetTime(float pTime)
    {
        _CountDownTime = pTime;
        countDownTime = Mathf.CeilToInt(pTime);
    }
    #endregion

    #region NativeMethod
    void Start()
    {
        StartCoroutine(DelayStart());
    }

    IEnumerator DelayStart()
    {
        // Waiting for the end of the frame lets layout settle before the world positions are
        // cached; both move methods depend on these cached values.
        yield return new WaitForEndOfFrame();
        m_TimeBarImage.fillAmount = 1;
        tLeantweenGo = new GameObject("TimeBarTween");
        _OriginPositon = m_Root.position;
        _CenterPosition = m_Center.position;
        m_Root.gameObject.SetActive(false);
    }

    public float procress
    {
        get;
        set;
    }

    public float surplusTime
    {
        get;
        set;
    }

    /// <summary>
    /// Starts at 0, so assigning 0 before any other value leaves the label unchanged.
    /// </summary>
    int _countDownTime = 0;
    int countDownTime
    {
        set
        {
            // The text is rebuilt only when the whole-second value changes, not on every tween
            // update.
            if (_countDownTime != value)
            {
                _countDownTime = value;
                var tShowText = string.Format("{0:D2}:{1:D2}", _countDownTime/60, _countDownTime%60);
                m_CountDown.text = tShowText;
            }
        }
    }

    LTDescr mCountDownLTDescr;
    GameObject _CountDownSound;

    public void StartCountDown()
    {
        // A second call while the tween is running is ignored rather than restarting the timer.
        if (LeanTween.isTweening(tLeantweenGo))
            return;

        mCountDownLTDescr = LeanTween.value(tLeantweenGo, 1, 0, _CountDownTime).setOnUpdate(
        (float val) =>
            {
                procress = val;
                m_TimeBarImage.fillAmount = val;
                // val is the fraction of time left, so with 90 s and val 0.5 there are 45 s left
                // and the label reads 00:45.
                surplusTime = _CountDownTime * val;
                countDownTime = Mathf.CeilToInt(surplusTime);
                PlayCountDownSoundEffect();
            }).
             setOnComplete(
                () =>
                {
                    OnTimeEnd();
                });
    }

    /// <summary>
    /// Does nothing before StartCountDown or after EndCountDown, since both leave the descriptor
    /// null.
    /// </summary>
    public void PauseCountDown(bool pEnable)
    {
        if (mCountDownLTDescr != null)
        {
            if (pEnable)
            {
                mCountDownLTDescr.pause();
            }
            else
            {
                mCountDownLTDescr.resume();
            }
        }
    } 

    public void EndCountDown()
    {
        LeanTween.cancel(tLeantweenGo);

        if (_CountDownSound != null)
        {
           CocoAudio.StopOnTarget(_CountDownSound); 
           Destroy(_CountDownSound);
           _CountDownSound = null;
        }

        if(tCountDownEffect != null)
        {
            Destroy(tCountDownEffect);
        }

        // Clearing the descriptor turns later pause calls into no-ops.
        mCountDownLTDescr = null;
    }

    void PlayCountDownSoundEffect()
    {
        if (surplusTime > StartCountDownSoundEffectTime)
        {
            return;
        }

        // The sound object also acts as the once-only flag, so the glow and looping alarm are
        // created a single time per countdown.
        if (_CountDownSound == null)
        {
            ShowCountDownTip();
            _CountDownSound = new GameObject("CountDownSound");
            CocoAudio.PlayOnTarget(_CountDownSound, "sound_effect/timeover",true);
        }
    }

    GameObject tCountDownEffect{
        get;
        set;
    }
    void ShowCountDownTip()
    {
         tCountDownEffect = CocoLoad.Instantiate("clockLight_002", m_TimeBarImage.transform.parent, CocoLoad.TransStayOption.Non);
        tCountDownEffect.transform.SetAsFirstSibling();
        tCountDownEffect.transform.localPosition = new Vector3(-4, 5);

    }


    GameObject _StartTip
    {
        get;
        set;
    }
    public void MoveToCentet(bool pIsFlow=false)
    {
        m_Root.position = _CenterPosition;
        m_Root.localScale = Vector3.one * 1.5f;

        m_Root.gameObject.SetActive(true);
        // pIsFlow picks between two glow prefabs; either one is placed behind the timer contents
        // at the same offset.
        var tImage = pIsFlow ? "clockLight" : "clockLight_002";
        _StartTip = CocoLoad.Instantiate(tImage, m_Root, CocoLoad.TransStayOption.Non);
        _StartTip.transform.SetAsFirstSibling();
        _StartTip.transform.localPosition = new Vector3(-4, 5);

    }

    /// <summary>
    /// The callback fires when the 0.5 s scale tween ends. The start glow is destroyed immediately,
    /// not after the move.
    /// </summary>
    public void MoveToTopLeft(Action pAction = null)
    {
        LeanTween.move(m_Root.gameObject, _OriginPositon, 0.5f);
        LeanTween.scale(m_Root.gameObject, Vector3.one, 0.5f).
            setOnComplete
            ( ()=>
                {
                    if(pAction !=null)
                    {
                        pAction();
                    }
                }
            );
        if (_StartTip != null)
            Destroy(_StartTip);
    }
    #endregion
}
