/*
 * Runs the dance scene for the current role. initCharacter picks the girl or boy camera, animator
 * and button panel, starts the auto-switching standby dance, and initialises
 * PracticeUIButtonControl. A click on an action button hides that button, which starts a bubble
 * round. If no dance is running yet, the click also loops the matching dance on role and camera
 * until MissionComplete sets isFinish. m_ShowAction and m_CurPlayingAnimationButton keep a second
 * loop from starting, and SceneComplete reveals a hand tip on the next button.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using System.Collections;


public class DanceSceneManager : GameGenericSceneBase
{
    private ActionType m_ActionType;
    private PracticeUIButtonControl m_UIButtonControl;

    [SerializeField]
    private bool m_IsDebug;
    [SerializeField]
    private bool tempIsGirl = true;
    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }

    [SerializeField]
    private GameObject girlUIButton;
    [SerializeField]
    private GameObject boyUIButton;
    [SerializeField]
    private CameraFollow girlCameraFollow;
    [SerializeField]
    private CameraFollow boyCameraFollow;
    [SerializeField]
    private GameObject handTipNextButton;

    ActionPlayAnimationButton m_CurClickButton;
    ActionPlayAnimationButton m_CurPlayingAnimationButton;
    bool m_ShowAction;

    bool isFinish;

    protected override void SceneComplete()
    {
        StartCoroutine(SetNextButtonHandTipActive());
        base.SceneComplete();
    }

    /// <summary>
    /// Waits one second before showing the next-button hand tip; with no tip assigned it just ends.
    /// </summary>
    private IEnumerator SetNextButtonHandTipActive()
    {
        yield return new WaitForSeconds(1);
        if (handTipNextButton != null)
        {
            handTipNextButton.SetActive(true);
        }
    }

    protected override void MissionComplete()
    {
        base.MissionComplete();
        // isFinish ends every dance loop at its next check, which lets ShowGymAni restore standby.
        isFinish = true;
    }

    protected override void initCharacter()
    {
        base.initCharacter();

        m_CurRole.gameObject.SetActive(true);

        if (gameGlobalData.CurRoleIsGirl)
        {
            girlCameraFollow.gameObject.SetActive(true);
            girlCameraFollow.Play("dance_standby", 0.0f);
            m_CurRole.Animation.SetAnimatorController("GirlDanceAnimator");
        }
        else
        {
            m_CurRole.Animation.SetAnimatorController("BoyDanceAnimator");
            boyCameraFollow.gameObject.SetActive(true);
            boyCameraFollow.Play("dance_standby", 0.0f);
        }
        DanceAnimationData danceAnimationData = new DanceAnimationData(gameGlobalData.CurRoleIsGirl);
        // Auto switching plays DanceAnimationData's entries in turn. ShowGymAni turns it off while
        // a chosen dance loops and back on afterwards.
        m_CurRole.Animation.SetAutoSwithEnable(true);
        m_CurRole.Animation.SetAnimationData(danceAnimationData);
        var anim = danceAnimationData.GetNextAnimData();
        m_CurRole.Animation.Play(anim);

        if (gameGlobalData.CurRoleIsGirl)
        {
            girlUIButton.SetActive(true);
        }
        else
        {
            boyUIButton.SetActive(true);
        }

        // The matching panel was activated above, and FindObjectOfType only returns active
        // objects, so this search finds that panel.
        m_UIButtonControl = FindObjectOfType<PracticeUIButtonControl>();
        m_UIButtonControl.Init();
    }

    protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
    {
        if (button is ActionPlayAnimationButton)
        {
            // While bubbles are still spawning, the click is dropped entirely, base handler
            // included.
            if(m_UIButtonControl.isGenerateBubble)
            {
                return;
            }
            m_CurClickButton = (ActionPlayAnimationButton)button;
            m_ActionType = m_CurClickButton.GymType;
            StartCoroutine(ShowGymAni());
        }
        base.OnButtonClickWithButtonName(button, pButtonName);
    }

    private IEnumerator ShowGymAni()
    {
        // m_ShowAction stays true for as long as a dance loops. A click then reaches
        // ShowButtonAction only when it comes from the button that started the loop; clicks from
        // other buttons end here.
        if (m_ShowAction)
        {
            if (m_CurPlayingAnimationButton == m_CurClickButton)
            {
                StartCoroutine(ShowButtonAction(m_CurClickButton));
            }
            yield break;
        }

        // StartCoroutine runs ShowButtonAction up to its first yield, so the button is already
        // hidden and removed from the list before SetActionBtnStatus runs. SetActionBtnStatus
        // therefore disables every remaining listed button.
        StartCoroutine(ShowButtonAction(m_CurClickButton));

        m_ShowAction = true;
        m_CurPlayingAnimationButton = m_CurClickButton;
        m_UIButtonControl.SetActionBtnStatus(m_CurPlayingAnimationButton);

        // Auto switching is off so the standby data cannot replace the dance clip. It is
        // re-enabled below only when the chosen loop ends, which needs isFinish.
        m_CurRole.Animation.SetAutoSwithEnable(false);
        switch (m_ActionType)
        {
            case ActionType.Dance01:
                yield return StartCoroutine(PlayDance01Animation());
                break;
            case ActionType.Dance02:
                yield return StartCoroutine(PlayDance02Animation());
                break;
            case ActionType.Dance03:
                yield return StartCoroutine(PlayDance03Animation());
                break;
            case ActionType.Dance04:
                yield return StartCoroutine(PlayDance04Animation());
                break;
            case ActionType.Dance05:
                yield return StartCoroutine(PlayDance05Animation());
                break;
        }

        m_CurRole.Animation.SetAutoSwithEnable(true);
        m_ShowAction = false;
        if (gameGlobalData.CurRoleIsGirl)
        {
            m_CurRole.Animation.Play("dance_standby");
            girlCameraFollow.Play("dance_standby", 0f);
        }
        else
        {
            m_CurRole.Animation.Play("dance_standby");
            boyCameraFollow.Play("dance_standby", 0f);
        }
    }

    private IEnumerator ShowButtonAction(ActionPlayAnimationButton button)
    {
        m_UIButtonControl.HideActionBtn(button);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Each pass restarts the clip on both camera and role, then waits a fixed time per role (4.1 s
    /// girl, 5.6 s boy). isFinish is checked only between passes, so a pass in progress always
    /// completes.
    /// </summary>
    private IEnumerator PlayDance02Animation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                girlCameraFollow.Play("dance_02", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_02_PLAYER);
                yield return new WaitForSeconds(4.1f);
            }
            else
            {
                boyCameraFollow.Play("dance_02", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_02_PLAYER01);
                yield return new WaitForSeconds(5.6f);
            }
        }
    }

    /// <summary>
    /// Same loop for the third dance, with waits of 6.033 s for the girl and 4.8 s for the boy.
    /// </summary>
    private IEnumerator PlayDance03Animation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                girlCameraFollow.Play("dance_03", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_03_PLAYER);
                yield return new WaitForSeconds(6.033f);
            }
            else
            {
                boyCameraFollow.Play("dance_03", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_03_PLAYER01);
                yield return new WaitForSeconds(4.8f);
            }
        }
    }

    /// <summary>
    /// Same loop for the first dance, with waits of 5.13 s for the girl and 5.833 s for the boy.
    /// </summary>
    private IEnumerator PlayDance01Animation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                girlCameraFollow.Play("dance_01", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_01_PLAYER);
                yield return new WaitForSeconds(5.13f);
            }
            else
            {
                boyCameraFollow.Play("dance_01", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_01_PLAYER01);
                yield return new WaitForSeconds(5.833f);
            }
        }
    }

    /// <summary>
    /// Same loop for the fourth dance, with waits of 4.567 s for the girl and 4.5 s for the boy.
    /// </summary>
    private IEnumerator PlayDance04Animation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                girlCameraFollow.Play("dance_04", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_04_PLAYER);
                yield return new WaitForSeconds(4.567f);
            }
            else
            {
                boyCameraFollow.Play("dance_04", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_04_PLAYER01);
                yield return new WaitForSeconds(4.5f);
            }
        }
    }

    /// <summary>
    /// Same loop for the fifth dance, with waits of 5.5 s for the girl and 6 s for the boy.
    /// </summary>
    private IEnumerator PlayDance05Animation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                girlCameraFollow.Play("dance_05", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_05_PLAYER);
                yield return new WaitForSeconds(5.5f);
            }
            else
            {
                boyCameraFollow.Play("dance_05", 0f);
                m_CurRole.Animation.Play(AnimationConfig.DANCE_05_PLAYER01);
                yield return new WaitForSeconds(6f);
            }
        }
    }
}
