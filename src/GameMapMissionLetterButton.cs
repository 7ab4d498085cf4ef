/*
 * Runs a balloon that carries a mission letter onto the map. PlayIn flies it up from below the
 * screen and then bobs it, after which hand tips may appear. FixedUpdate shows those tips at once
 * before the first task is complete, or two seconds after the flight otherwise, and only while no
 * mission exists and neither the progress view nor the time-bonus view is open. A click runs
 * PlayOut once per instance. PlayOut shrinks the letter, flies the parent to the position from the
 * static MissionButtonPosAction and dispatches the balloon click signal. It then reports through
 * static actions when the flight ends and, later, when the balloon can be destroyed.
 */
using UnityEngine;
using ZenmeNia;
using System;
using Game;

public class GameMapMissionLetterButton : CocoUINormalButton
{
    #region SerializeField

    [SerializeField]
    private GameObject m_balloon;
    [SerializeField]
    private GameObject m_letter;
    [SerializeField]
    private GameObject m_particle;
    [SerializeField]
    private GameObject m_particle1;
    [SerializeField]
    private GameObject m_particle2;
    [SerializeField]
    private GameObject m_parent;
    [SerializeField]
    private GameObject m_handTips;

    #endregion

    #region Private Properties

    /// <summary>
    /// Set in PlayOut and passed to MissionButtonClickAction when the flight ends; it is true only
    /// when this balloon's mission becomes the third.
    /// </summary>
    private Boolean m_addExp = false;
    private Boolean m_playParticle = false;
    [Inject]
    public MissionBalloonClickSignal MissionClickSignal
    {
        get;
        set;
    }
    [Inject]
    public GameRecordStateModel StateModel {
        get;
        set;
    }

    #endregion

    #region Event Action

    public static DGetMissionButtonPosition MissionButtonPosAction;

    public static Action<GameMapMissionLetterButton> DestoryMissionButtonAction;

    public static Action<Boolean> MissionButtonClickAction;

    #endregion

    /// <summary>
    /// Guards PlayOut, so repeated clicks start the fly-out only once for this instance.
    /// </summary>
    private Boolean m_isCreate = false;

    /// <summary>
    /// Static and shared: once any balloon shows its tips, the other balloons skip showing theirs
    /// until the flag is cleared.
    /// </summary>
    public static bool m_showHandTips = false;
    private static bool m_allowShowTips = false;
    /// <summary>
    /// The Time.time after which tips may show once the first task is complete; it is set to two
    /// seconds after the fly-in ends.
    /// </summary>
    private static float m_time = 0;

    private void Start()
    {
        if (m_particle != null)
        {
            m_particle.SetActive(false);
        }

        if (m_particle1 != null)
        {
            m_particle1.SetActive(false);
        }

        if (m_particle2 != null)
        {
            m_particle2.SetActive(false);
        }

        if (m_handTips != null)
        {
            m_handTips.SetActive(false);
        }
    }

    private void FixedUpdate()
    {
        // While either map view is open, the tips are hidden and the shared flag is cleared, so
        // they can show again once the view closes.
        if (GameMapUI.isProgress || GameMapUI.isTimeBouns)
        {
            if (m_handTips != null && m_handTips.activeSelf)
            {
                m_handTips.SetActive(false);
            }
            m_showHandTips = false;
            return;
        }

        if (StateModel != null && !m_showHandTips && m_allowShowTips)
        {
            if (!StateModel.IsFirstTaskComplete)
            {
                if (m_handTips != null)
                {
                    m_handTips.SetActive(true);
                }
                m_showHandTips = true;
            }
            else
            {
                if (Time.time > m_time)
                {
                    if (m_handTips != null)
                    {
                        m_handTips.SetActive(true);
                    }
                    m_showHandTips = true;
                }
            }
        }
    }


    public void PlayIn()
    {
        // Tips stay off during the fly-in and are allowed again only from its completion callback.
        FreshAllowShowTips(false);
        if (m_particle != null)
        {
            m_particle.SetActive(false);
        }

        if (m_particle1 != null)
        {
            m_particle1.SetActive(false);
        }
        LeanTween.cancel(this.gameObject);
        // Starts one screen height below the parent's origin and rises to it over two seconds.
        // After that it ping-pongs 20 units down and back every 1.5 seconds.
        this.gameObject.transform.localPosition = new Vector3(0, -Screen.height, 0);

        var tAudio = CocoAudio.PlaySound("sound_effect/ballon_fly-0.51", false);
        LTDescr tDescr = LeanTween.moveLocal(this.gameObject, Vector3.zero, 2f).setEaseInOutSine().setOnComplete(() => {
            LeanTween.moveLocal(this.gameObject, new Vector3(0, -20f, 0), 1.5f).setLoopPingPong().setEaseInOutSine();
            FreshAllowShowTips(true);
        });
    }

    public void PlayOut()
    {
        FreshAllowShowTips(false);
        if (m_isCreate == true)
        {
            return;
        }
        m_isCreate = true;

        if (m_particle != null)
        {
            m_particle.SetActive(true);
        }

        // Stops the bobbing loop before the fly-out tweens start.
        LeanTween.cancel(this.gameObject);

        LeanTween.scale(m_letter, Vector3.zero, 0.8f).setEaseInOutSine();

        // Without a position provider the letter flies to the world origin, since LeanTween.move
        // targets a world position.
        var m_missionPos = MissionButtonPosAction != null ? MissionButtonPosAction(): Vector3.zero;
        var tAudio = CocoAudio.PlaySound("sound_effect/ballon_tap_hearts_flying-0.55", false);
        LTDescr tDescr = LeanTween.move(m_parent, m_missionPos, 0.8f).setEaseInOutSine().setOnComplete(() =>
        {
            if (m_playParticle == true)
            {
                if (m_particle1 != null)
                {
                    m_particle1.SetActive(true);
                }
                var soundPath = "sound_effect/button_click_03";
                CocoAudio.PlaySound(soundPath);
            }

            if (m_particle != null)
            {
                m_particle.SetActive(false);
            }

            if (MissionButtonClickAction != null)
            {
                MissionButtonClickAction(m_addExp);
            }
        });

        // The flag below is read only in the flight's completion callback 0.8 seconds later, so
        // setting it after the tween starts is enough.
        MissionClickSignal.Dispatch();

        // The extra particle, sound and experience apply only when this balloon's mission, made
        // when the flight ends, fills the third slot.
        m_playParticle = Singleton<MissionController>.GetInstance().GetMissionCount() + 1 == 3;
        m_addExp = m_playParticle;

        if (m_particle2 != null)
        {
            m_particle2.gameObject.SetActive(false);
            //重生
            m_particle2.gameObject.SetActive(true);
        }

        if (m_balloon != null)
        {
            m_balloon.SetActive(false);
        }

        // A bare value tween acts as a 2.3 second timer, which outlasts the 0.8 second flight,
        // before the balloon is handed off for destruction.
        LeanTween.value(0, 1f, 2.3f).setOnComplete(()=> {
            if (DestoryMissionButtonAction != null)
            {
                DestoryMissionButtonAction(this);
            }
        });
    }

    protected override void OnClick()
    {
        FreshAllowShowTips(false);
        if (m_handTips != null)
        {
            m_handTips.SetActive(false);
        }
        base.OnClick();
        PlayOut();
    }

    /// <summary>
    /// Allowing tips restarts the two-second delay and permits them only when no mission exists
    /// yet, so with one mission the tips stay off. Disallowing just clears the flag.
    /// </summary>
    private void FreshAllowShowTips(bool show)
    {
        if (show)
        {
            int missionCount = Singleton<MissionController>.GetInstance().GetMissionCount();
            m_allowShowTips = missionCount == 0;
            m_time = Time.time + 2f;
        }
        else
        {
            m_allowShowTips = show;
        }
    }
}
