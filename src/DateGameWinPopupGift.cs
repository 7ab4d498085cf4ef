/*
 * Runs the win popup's time-bonus gift meter. Init turns leftover time into a star count and a new
 * meter value, and writes that value to the record model at once. StartFlyStar then launches the
 * stars toward the gift box, while PlayGiftProcress tweens the meter text and fill from the old
 * value to the new one. Init must run first, since both coroutines read the counts it sets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TabTale;
using ZenmeNia;
using Game;
using System;
using System.Collections.Generic;
using System.Linq;

public class DateGameWinPopupGift : GameView
{
    [Inject]
    public GameRecordStateModel RecordStateModel { get; set; }

    [SerializeField]
    private Transform m_StarRoot;

    [SerializeField]
    private Transform m_EndTrans;

    [SerializeField]
    private Transform m_Root;

    private float m_FlyTime = 0.7f;

    private float m_FlyInterval = 0.2f;

    [SerializeField]
    private Transform m_middle001;

    [SerializeField]
    private Transform m_middle002;

    [SerializeField]
    private Text m_GiftStarText;

    [SerializeField]
    private Image m_Procress;

    [SerializeField]
    private Transform m_GiftLight;

    [SerializeField]
    private GameObject m_GiftBox;

    [SerializeField]
    private GameObject m_GiftRoot;

    private float _SurplusTime;

    private int _StarNumber;

    private int _CurGiftTime;

    private int _TarGiftTime;

    private int _MaxGiftTime;

    private float _FlyTime;

    private bool _PlayingLight;

    public bool isThirdFlow { get; set; }

    public void Init(float tTime)
    {
        // If either task check fails, Init returns with the counts left unset, so a later
        // StartFlyStar launches no stars.
        if (RecordStateModel.IsFirstTaskComplete == false)
            return;
        
        if (RecordStateModel.IsSecondTaskComplete == false)
            return;

        _SurplusTime = tTime;

        _StarNumber = GetStarNUmber(_SurplusTime);

        // The total covers the stagger plus one flight: 4 stars give 0.7 + 0.2 × 4 = 1.5 s, which
        // is also the length of the meter tween.
        _FlyTime = m_FlyTime + m_FlyInterval * _StarNumber;

        _CurGiftTime = RecordStateModel.CurTimeCount;

        _MaxGiftTime = RecordStateModel.MaxTimeCount;

        m_GiftStarText.text = $"{_CurGiftTime}/{_MaxGiftTime}";

        // The float cast keeps the fill fractional, so 3 of 10 gives 0.3.
        m_Procress.fillAmount = _CurGiftTime / (float)_MaxGiftTime;

        // Each started second of leftover time adds one point, capped at the maximum: with 3 of 10
        // and 8.2 s left, 3 + 9 = 12 is clamped to 10.
        _TarGiftTime = _CurGiftTime + Mathf.CeilToInt(_SurplusTime);

        _TarGiftTime = Mathf.Min(_TarGiftTime, _MaxGiftTime);
        
        // The model receives the new count here, before any animation runs.
        RecordStateModel.CurTimeCount = _TarGiftTime;

        // Picks two time-bonus gift IDs for the record model on each Init that passes both checks.
        RecordStateModel.TimeBounsGiftIDs = CupidLevelControl.GetInstance().RandomTimeBonusGift(2);
    }

    public void HideAllUI()
    {
        m_Root.gameObject.SetActive(false);
        m_Root.localScale = Vector3.zero;
    }

    public void ShowAllUI()
    {
        m_Root.gameObject.SetActive(true);
        LeanTween.scale(m_Root.gameObject, Vector3.one, 0.3f);
    }

    /// <summary>
    /// 星星飛行總時間
    /// </summary>
    public float FlyTime { get { return _FlyTime; } }

    /// <summary>
    /// Launches one star per m_FlyInterval and calls pStarFlyEnd one interval after the last
    /// launch, while that star is still in its 0.7 s flight.
    /// </summary>
    public IEnumerator StartFlyStar(Action pStarFlyEnd)
    {
        int tStarCount = _StarNumber;
        // The meter coroutine runs alongside the stars and waits one interval before tweening.
        StartCoroutine(PlayGiftProcress());
        while (tStarCount > 0)
        {
            tStarCount--;
            DateGameWinPopupGiftStar tDateGameWinPopupGiftStar = DateGameWinPopupGiftStar.Creat(m_StarRoot);
            // Each star bends through a random point on the line between the two middle markers,
            // so the paths vary.
            Vector3 tMIddle = Vector3.Lerp(m_middle001.position, m_middle002.position, UnityEngine.Random.value);
            // Each landing pulses the gift box through GiftBoxAnim.
            tDateGameWinPopupGiftStar.Fly(m_EndTrans, m_FlyTime, tMIddle, GiftBoxAnim);
            yield return new WaitForSeconds(m_FlyInterval);
        }
        pStarFlyEnd();
    }

    IEnumerator PlayGiftProcress()
    {
        yield return new WaitForSeconds(m_FlyInterval);

        // The text shows the ceiling of the tweened value and the fill uses it unrounded, so 9.3
        // of 10 shows 10/10 with a fill of 0.93.
        LeanTween.value(gameObject, _CurGiftTime, _TarGiftTime, _FlyTime).setOnUpdate((float val)=>
        {
            int _Progress = Mathf.CeilToInt(val);
            m_GiftStarText.text = $"{_Progress}/{_MaxGiftTime}";
            m_Procress.fillAmount = val / _MaxGiftTime;

            if(_Progress == _MaxGiftTime && !_PlayingLight)
            {
                _PlayingLight = true;
            }
            
        }).setOnComplete(()=>  
        {
            // Outside the third flow, the gift area slides 1000 local units right over 1 s and is
            // then deactivated.
            if (!isThirdFlow)
            {
                var tempPosition = m_GiftRoot.transform.localPosition;
                LeanTween.moveLocalX(m_GiftRoot, tempPosition.x + 1000, 1f).setOnComplete(() =>
                {
                    m_GiftRoot.SetActive(false);
                });
            }
        });
    }

    private int GetStarNUmber(float tTime)
    {
        // Gives one star per five seconds, capped at six: 12 s gives round(2.4) = 2, and 40 s
        // gives 8, capped to 6. RoundToInt sends .5 to the even number, so 12.5 s gives 2.
        int tNumnber = Mathf.RoundToInt(tTime / 5);
        tNumnber = Mathf.Min(6, tNumnber);
        return tNumnber;
    }

    void GiftBoxAnim()
    {
        // Scales the box to 1.2 and back in 0.09 s legs, repeated twice.
        LeanTween.scale(m_GiftBox, Vector3.one * 1.2f, 0.09f).setRepeat(2).setLoopPingPong();
    }
}
