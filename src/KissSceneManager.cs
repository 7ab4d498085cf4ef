/*
 * Runs the kiss practice scene. initCharacter switches on the girl or boy set, camera, pillow and
 * buttons, and starts idle animation from KissAnimationData. An action-button click starts
 * ShowGymAni, which hides the button, turns off automatic animation switching and loops one of
 * three kiss routines with particles and camera moves until MissionComplete sets isFinish; it then
 * restores standby. m_ShowAction keeps one action running at a time. A first-run path shows a
 * cupid with a dialog and hand tip, and RemoveListeners closes dialogs and resets the cupid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Game;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using ZenmeNia;

public class KissSceneManager : GameGenericSceneBase
{
    [SerializeField]
    bool tempIsGirl = true;
    /// <summary>
    /// Gate for every button click; ShowFirstFlowTip sets it false while the first-run cupid tip is
    /// shown.
    /// </summary>
    bool isCanClickBtn = true;
    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }
    protected override void AddListeners()
    {
        base.AddListeners();
    }
    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        // The dialog opened by ShowHandTip has autoClose false, so it is closed explicitly when
        // the scene stops listening.
        CocoSignals.CocoCloseAllStoryDialog.Dispatch();
        ResetCupidPosition();
    }
    protected override void MissionComplete()
    {
        base.MissionComplete();
        // Every kiss loop tests isFinish once per cycle, so setting it here lets the running
        // routine end after its current cycle and lets ShowGymAni return to standby.
        isFinish = true;
    }
    private ActionType m_ActionType;
    private PracticeUIButtonControl m_UIButtonControl;
    [SerializeField]
    private bool m_IsDebug;
    [SerializeField]
    private GameObject girlUIButton;
    [SerializeField]
    private GameObject boyUIButton;

    [SerializeField]
    private GameObject girlScene;
    [SerializeField]
    private GameObject boyScene;

    [SerializeField]
    private GameObject handTip;
    [SerializeField]
    private GameObject handTip1;
    [SerializeField]
    private Transform cupidPos;

    [SerializeField]
    private CameraFollow girlCameraFollow;
    [SerializeField]
    private CameraFollow boyCameraFollow;


    [SerializeField]
    private ParticleSystem kissAirParticle;
    [SerializeField]
    private ParticleSystem kissHandParticle;
    [SerializeField]
    private ParticleSystem kissPillowParticle;

    [SerializeField]
    private ParticleSystem kissAirParticle_Gril;
    [SerializeField]
    private ParticleSystem kissHandParticle_Gril;
    [SerializeField]
    private ParticleSystem kissPillowParticle_Gril;

    [SerializeField]
    private GameObject backButton;
    [SerializeField]
    private GameObject handTipNextButton;

    [SerializeField]
    private Animation m_GirlPillowAnimation;
    [SerializeField]
    private Animation m_BoyPillowAnimation;

    bool isFinish = false;
    /// <summary>
    /// Only the current gender's scene, pillow object and camera are activated, and that camera
    /// starts on its practice_standby state.
    /// </summary>
    protected override void initCharacter()
    {
        base.initCharacter();
        m_CurRole.gameObject.SetActive(true);
        if (gameGlobalData.CurRoleIsGirl)
        {
            m_CurRole.Animation.SetAnimatorController("GirlKissAnimator");
            girlScene.SetActive(true);
            m_GirlPillowAnimation.gameObject.SetActive(true);
            girlCameraFollow.gameObject.SetActive(true);
            girlCameraFollow.Play("practice_standby",0);
        }
        else
        {
            m_BoyPillowAnimation.gameObject.SetActive(true);
            m_CurRole.Animation.SetAnimatorController("BoyKissAnimator");
            boyScene.SetActive(true);
            boyCameraFollow.gameObject.SetActive(true);
            boyCameraFollow.Play("practice_standby",0);
        }


        // The data object goes to the role's animation component with auto-switching on, and its
        // first clip plays at once; that clip is a standby because the counter starts at 2.
        KissAnimationData animData = new KissAnimationData(gameGlobalData.CurRoleIsGirl);
        m_CurRole.Animation.SetAutoSwithEnable(true);
        m_CurRole.Animation.SetAnimationData(animData);
        m_CurRole.Animation.Play(animData.GetNextAnimData());
        if (gameGlobalData.CurRoleIsGirl)
        {
            girlUIButton.SetActive(true);
        }
        else
        {
            boyUIButton.SetActive(true);
        }

        // FindObjectOfType returns the first active PracticeUIButtonControl. Init must run here
        // because OnButtonClickWithButtonName and ShowGymAni read this control.
        m_UIButtonControl = FindObjectOfType<PracticeUIButtonControl>();
        m_UIButtonControl.Init();
    }

    protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
    {
        // While clicks are blocked, the base handler is skipped too.
        if (!isCanClickBtn) return;

        if (button is ActionPlayAnimationButton)
        {
            // Action clicks are dropped while the button control is generating a bubble.
            if (m_UIButtonControl.isGenerateBubble)
            {
                return;
            }
            if (handTip1.activeSelf)
            {
                handTip1.SetActive(false);
            }
            // The button and its action type are kept in fields because ShowGymAni reads them
            // instead of taking parameters.
            m_CurClickButton = (ActionPlayAnimationButton)button;
            m_ActionType = m_CurClickButton.GymType;
            StartCoroutine(ShowGymAni());
        }
        // Reached for every click that is not blocked, including action buttons after their
        // coroutine has started.
        base.OnButtonClickWithButtonName(button, pButtonName);
    }

    private ActionPlayAnimationButton m_CurClickButton;
    private ActionPlayAnimationButton m_CurPlayingAnimationButton;
    private bool m_ShowAction = false;
    /// <summary>
    /// If an action is already running, clicking the same button only hides it again, and any other
    /// button is ignored, because the running loop does not end before isFinish.
    /// </summary>
    IEnumerator ShowGymAni()
    {
        if (m_ShowAction == true)
        {
            if (m_CurPlayingAnimationButton == m_CurClickButton)
            {
                StartCoroutine(ShowButtonAction(m_CurClickButton));
            }
            yield break;
        }

        StartCoroutine(ShowButtonAction(m_CurClickButton));

        m_ShowAction = true;
        m_CurPlayingAnimationButton = m_CurClickButton;
        m_UIButtonControl.SetActionBtnStatus(m_CurPlayingAnimationButton);
        // Auto-switching stays off for the whole action and is switched back on once the loop
        // returns.
        m_CurRole.Animation.SetAutoSwithEnable(false);

        // Each case waits on a loop that runs until isFinish, so the lines after the switch run
        // only once the mission is complete. An ActionType with no case goes straight to them.
        switch (m_ActionType)
        {
            case ActionType.KissAir:
                yield return StartCoroutine(PlayKissAirAnimation());
                break;
            case ActionType.KissHand:
                yield return StartCoroutine(PlayKissHandAnimation());
                break;
            case ActionType.KissPillow:
                yield return StartCoroutine(PlayKissPillowAnimation());
                break;
        }
        m_CurRole.Animation.SetAutoSwithEnable(true);
        m_ShowAction = false;
        m_CurRole.Animation.Play("practice_kiss_standby");
        if (gameGlobalData.CurRoleIsGirl)
        {
            girlCameraFollow.Play("practice_standby",0);
        }
        else
        {
            boyCameraFollow.Play("practice_standby",0);
        }
    }

    IEnumerator ShowButtonAction(ActionPlayAnimationButton button)
    {
        m_UIButtonControl.HideActionBtn(button);
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Makes PillowKisser report only once per scene instance, however often the pillow action
    /// starts.
    /// </summary>
    bool isKissPillow = false;
    /// <summary>
    /// Girl cycle: a 5.267 s clip with particles, then stop and repeat at once. Boy cycle: a 3.967
    /// s clip, then a 1 s pause, 4.967 s in all.
    /// </summary>
    IEnumerator PlayKissHandAnimation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                kissHandParticle_Gril.Play();
                girlCameraFollow.Play("practice_hand",0);
                m_CurRole.Animation.Play(AnimationConfig.PRACTICE_KISS_HAND_PLAYER);
                yield return new WaitForSeconds(5.267f);
                kissHandParticle_Gril.Stop();
            }
            else
            {
                kissHandParticle.Play();
                boyCameraFollow.Play("practice_hand",0);
                m_CurRole.Animation.Play(AnimationConfig.PRACTICE_KISS_HAND_PLAYER01);
                yield return new WaitForSeconds(3.967f);
                kissHandParticle.Stop();
                yield return new WaitForSeconds(1);
            }

        }
    }

    /// <summary>
    /// Girl cycle is 2.33 s + 2 s = 4.33 s and boy cycle is 2.8 s + 2 s = 4.8 s. Calling Stop
    /// before Play rewinds the pillow Animation so it restarts every cycle.
    /// </summary>
    IEnumerator PlayKissPillowAnimation()
    {
        if (!isKissPillow)
        {
            isKissPillow = true;
            GameCenterData.Instance.PillowKisser();
        }
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                kissPillowParticle_Gril.Play();
                girlCameraFollow.Play("practice_pillow",0);
                m_CurRole.Animation.Play(AnimationConfig.PRACTICE_KISS_PILLOW_PLAYER);
                m_GirlPillowAnimation.Stop();
                m_GirlPillowAnimation.Play();
                yield return new WaitForSeconds(2.33f);
                kissPillowParticle_Gril.Stop();
                yield return new WaitForSeconds(2);
            }
            else
            {
                kissPillowParticle.Play();
                boyCameraFollow.Play("practice_pillow",0);
                m_CurRole.Animation.Play(AnimationConfig.PRACTICE_KISS_PILLOW_PLAYER01);
                m_BoyPillowAnimation.Stop();
                m_BoyPillowAnimation.Play();
                yield return new WaitForSeconds(2.8f);
                kissPillowParticle.Stop();
                yield return new WaitForSeconds(2);
            }
        }
    }

    /// <summary>
    /// Girl cycle is 3.2 s + 1 s and boy cycle is 3.667 s + 1 s; the girl camera uses state
    /// practice and the boy camera uses practice_air.
    /// </summary>
    IEnumerator PlayKissAirAnimation()
    {
        while (!isFinish)
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                kissAirParticle_Gril.Play();
                girlCameraFollow.Play("practice",0);
                m_CurRole.Animation.Play(AnimationConfig.PRACTICE_KISS_AIR_PLAYER);
                yield return new WaitForSeconds(3.20f);
                kissAirParticle_Gril.Stop();
                yield return new WaitForSeconds(1);
            }
            else
            {
                kissAirParticle.Play();
                boyCameraFollow.Play("practice_air",0);
                m_CurRole.Animation.Play(AnimationConfig.PRACTICE_KISS_AIR_PLAYER01);
                yield return new WaitForSeconds(3.667f);
                kissAirParticle.Stop();
                yield return new WaitForSeconds(1);
            }
        }

    }

    protected override void SceneComplete()
    {
        // Started before the base call, it shows the next-button hand tip 1 s later if that object
        // is assigned.
        StartCoroutine(SetNextButtonHandTipActive());
        base.SceneComplete();

    }

    private IEnumerator SetNextButtonHandTipActive()
    {
        yield return new WaitForSeconds(1);
        if (handTipNextButton != null)
            handTipNextButton.SetActive(true);
    }
    /// <summary>
    /// Returns at once if the first task is recorded complete; otherwise it blocks clicks and runs
    /// ShowHandTip.
    /// </summary>
    private void ShowFirstFlowTip()
    {
        if (recordStateModel.IsFirstTaskComplete) return;
        isCanClickBtn = false;
        StartCoroutine(ShowHandTip());
    }

    /// <summary>
    /// After 3 s it creates the cupid and saves its position, local rotation and scale. It then
    /// places the cupid at cupidPos x and y with z -2, turned 180 degrees about y and scaled to 6.
    /// </summary>
    IEnumerator ShowHandTip()
    {
        yield return new WaitForSeconds(3);
        CreateCupidEntity();
        m_CupidRole.gameObject.SetActive(true);
        cupidPosition = m_CupidRole.transform.position;
        cupidRotation = m_CupidRole.transform.localEulerAngles;
        cupidScale = m_CupidRole.transform.localScale;

        m_CupidRole.transform.position = new Vector3(cupidPos.transform.position.x, cupidPos.transform.position.y, -2);
        m_CupidRole.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        m_CupidRole.transform.localScale = Vector3.one * 6;
        yield return new WaitForSeconds(0.5f);
        m_CupidRole.Animation.animator.Play("fly_pose02");
        // The dialog stays open until clicked, with no auto close, no mask and no tip, at a fixed
        // root position; the hand tip appears 1 s later at (519, 62).
        var playerData = CocoStoryDialogDB.IntroDJData(StoryPerfabType.Right,
            new string[] { GameLocalization.Get("txt_story_1_13_cupid") });

        playerData.itemRootPosition = new Vector3(352, 556, 0);
        playerData.autoClose = false;
        playerData.canClickDialogClose = true;
        playerData.hasMask = false;
        playerData.tipEnable = false;
        StartCoroutine(CocoStoryDialogManager.Instance.ShowDialog(playerData, null, null));
        yield return new WaitForSeconds(1);
        handTip.transform.localPosition = new Vector3(519, 62, 0);
        handTip.SetActive(true);
    }
    Vector3 cupidPosition;
    Vector3 cupidRotation;
    Vector3 cupidScale;
    /// <summary>
    /// Restores the rotation and scale saved in ShowHandTip and moves the cupid to the world
    /// origin; it does nothing if no cupid was created.
    /// </summary>
    private void ResetCupidPosition()
    {
        if (m_CupidRole != null)
        {
            m_CupidRole.transform.position = new Vector3(0, 0, 0);
            m_CupidRole.transform.localRotation = Quaternion.Euler(cupidRotation);
            m_CupidRole.transform.localScale = cupidScale;
        }
    }
}
