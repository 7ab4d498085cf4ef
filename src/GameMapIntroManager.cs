/*
 * Runs the map screen's first-run tutorial by turning record-state flags into scripted cupid
 * animations, story dialogs and hand hints. InitIntroState takes the cupid role and picks a path:
 * the first-task flow, the level-up hint, or neither. It also starts the popup and notifications
 * coroutine on every call. Signal handlers registered in AddListeners set flags that the running
 * coroutines poll: MissionClick releases FirstFlow's wait, and LevelUpEnd releases
 * EndLevelUpOpenPopup. RemoveListeners undoes the registrations, destroys the skip button and
 * closes open story dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using UnityEngine;
using TabTale;
using strange.extensions.signal.impl;

public class GameMapIntroManager : GameView {
	public GameMapIntroManager(){	
	}

	[Inject]
	public Game.GameRecordStateModel recordStateModel { get; set; }
	[Inject]
	public MissionBalloonClickSignal MissionClickSignal { get; set; }
	[Inject]
	public CocoRoleControl roleControl { get; set; }
	[Inject]
	public CupidLevelUpAnimEndSignal m_CupidLevelUpAnimEndSignal { get; set; }
	[Inject]
	public CupidDuItemClickSignal m_CupidDuItemClickSignal { get; set; }
	[Inject]
	public CupidMapDuTweenEnd m_CupidMapDuTweenEnd { get; set; }
	[Inject]
	public CocoGlobalRecordModel globalStateModel { get; set; }
	[Inject]
	public CocoUIButtonClickSignal ButtonClickSignal { get; set; }
	[Inject]
	public MissionPopupOpenWithSubTask m_MissionPopupOpenWithSubTask { get; set; }

	[SerializeField]
	private GameMapUI m_mapUI;	
	[SerializeField]
	private GameObject m_IntroUI;
	[SerializeField]
	private GameObject m_LightUI;

	private Coroutine introCoroutine;
	private CocoRoleEntity m_CupidRole;
	private Camera m_MainCamera;
	private bool hasPlayedIntro=false;

	[SerializeField]
	private Camera m_UICamera;


	private string IntroEnterKey = "IntroEnterKey";


	[SerializeField]
	private Transform m_IntroNode;
	[SerializeField]
	private GameObject timeBox;

	[SerializeField]
	private GameObject m_cupidBottomLeftNode;

	[SerializeField]
	private RectTransform m_iphoneAdapter;

	[SerializeField]
	private GameObject skipButton;
	private bool isAddBow;
	private bool isResetPos;
	private bool isMoveBack;
	[SerializeField]
	private GameObject goBtnHandTip;
	[SerializeField]
	private GameObject goBtnHandTip1;
	private bool isCupidActive;
	[SerializeField]
	private CCGuideManager m_GuideManager;
	[SerializeField]
	private GameObject m_imageBow;
	private bool isWearBow;

	[SerializeField]
	private GameObject levelUpHandTip;
	[SerializeField]
	private GameObject dressHanTip;
	[SerializeField]
	private GameObject dressCloseHanTip;
	private bool isDelayToDisplay = true;
	private bool isClickCupidEquipment;
	[SerializeField]
	private GameObject subTaskTip;
	[SerializeField]
	private GameObject subTaskTip1;

	[SerializeField]
	private RectTransform m_canvas;

	/// <summary>
	/// Camera.main is cached here, so ShowBowTip only works after AddListeners has run. Each
	/// AddListener below has a matching RemoveListener in RemoveListeners, and a new signal needs
	/// both.
	/// </summary>
	protected override void AddListeners() {
		base.AddListeners();
		m_MainCamera = Camera.main;
		MissionClickSignal.AddListener(MissionClick);
		ButtonClickSignal.AddListener(OnButtonClickSignal);
		m_CupidLevelUpAnimEndSignal.AddListener(LevelUpEnd);
		m_CupidDuItemClickSignal.AddListener(CupidDUItemClick);
		m_CupidMapDuTweenEnd.AddListener(MapDUTweenEnd);
		m_MissionPopupOpenWithSubTask.AddListener (MissionPopupOpenWithSubTask);
	}
	/// <summary>
	/// The skip button is destroyed explicitly because SetSkipButtonActive may have moved it under
	/// the dialog manager, outside this view's hierarchy. Dialogs opened by FirstFlow or
	/// ShowCupidDressTip are closed for the same reason.
	/// </summary>
	protected override void RemoveListeners() {
		base.RemoveListeners();
		if(introCoroutine != null)
			StopCoroutine(introCoroutine);
		if (skipButton != null) {
			UnityEngine.Object.Destroy(skipButton);
		}
		MissionClickSignal.RemoveListener(MissionClick);
		CocoSignals.CocoCloseAllStoryDialog.Dispatch();
		ButtonClickSignal.RemoveListener(OnButtonClickSignal);
		m_CupidLevelUpAnimEndSignal.RemoveListener(LevelUpEnd);
		m_CupidDuItemClickSignal.RemoveListener(CupidDUItemClick);
		m_CupidMapDuTweenEnd.RemoveListener(MapDUTweenEnd);
		m_MissionPopupOpenWithSubTask.RemoveListener (MissionPopupOpenWithSubTask);
	}


	/// <summary>
	/// Takes the first branch only when the first task is incomplete and the current mission is
	/// null or incomplete. A complete mission leaves the first branch idle. The level-up hint is
	/// chosen only when the first task is complete, the hint was never shown and PreLevelUp is set.
	/// </summary>
	public void InitIntroState(CocoRoleEntity pCupidRole)
	{
		this.m_IntroUI.SetActive (true);
		m_CupidRole = pCupidRole;
		if(!recordStateModel.IsFirstTaskComplete)
		{
			if (Singleton<MissionController>.GetInstance ().GetCurMissionData () == null || !Singleton<MissionController>.GetInstance ().GetCurMissionData ().MissionIsComplete ()) {
				m_mapUI.SetBaseTopActiveInfo (false, false);
				m_mapUI.MissionPopupShowHide = MissionPopupShowHide;
				m_CupidRole = pCupidRole;
				m_CupidRole.Animation.SetAutoSwithEnable (false);
				m_CupidRole.Animation.Play (AnimationConfig.FLY_STANDBY_CUPID);
				StartCoroutine (FirstFlow ());
			}
		}else if(!recordStateModel.IsLevelUpTipComplete && recordStateModel.PreLevelUp)
		{
			StartCoroutine(ShowLevelUpTip());
		}

		// Started regardless of which branch ran above.
		StartCoroutine (EndLevelUpOpenPopup ());
		if (!recordStateModel.IsSecondTaskComplete) {
			timeBox.SetActive (false);
		}
		// When past the first task with no level-up pending, the dress tip is marked done without
		// being shown. LevelUpEnd checks this flag, so it will not start ShowCupidDressTip later.
		if (recordStateModel.IsFirstTaskComplete && !recordStateModel.PreLevelUp && !recordStateModel.IsCupidDressTipComplete) {
			recordStateModel.IsCupidDressTipComplete = true;
		}
	}
		
	/// <summary>
	/// Set as m_mapUI's callback during the first flow. On show, the cupid moves to the bottom-left
	/// node, or to a fixed world position if the node is unassigned, and is turned 180 degrees
	/// about Y and given the popup's scale. On hide nothing changes.
	/// </summary>
	private void MissionPopupShowHide(bool active,Transform node,Vector3 localScale)
	{
		if (active) {
			Vector3 pos = m_cupidBottomLeftNode!=null?m_cupidBottomLeftNode.transform.position:new Vector3 (995.28f,-4.68f,-1f);
			m_CupidRole.transform.position = pos;
			m_CupidRole.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			m_CupidRole.transform.localScale = localScale;
			}
	}

	/// <summary>
	/// isResetPos makes the reparenting happen only on the first call; later calls just reactivate
	/// the button after 1 s. The position goes from UI-camera screen space to the dialog camera's
	/// world space, and z and scale are reset after the parent change.
	/// </summary>
	IEnumerator SetSkipButtonActive()
	{
		yield return new WaitForSeconds(1f);
		if(!isResetPos)
		{
			isResetPos = true;

			Vector3 screenPos = m_UICamera.WorldToScreenPoint (skipButton.transform.position);
			skipButton.transform.SetParent(CocoStoryDialogManager.Instance.m_BottomRightTrans);
			screenPos = CocoStoryDialogManager.Instance.GetComponentInChildren<Camera>().ScreenToWorldPoint(screenPos);
			skipButton.transform.position = new Vector3(screenPos.x,screenPos.y,0);
			skipButton.transform.localScale = Vector3.one;
		}

		skipButton.SetActive(true);
	}

	/// <summary>
	/// The 0.25 s wait matches the rotation's duration, so the 0.3 unit leftward slide starts after
	/// the turn. isMoveBack is set when the slide starts, not when it ends.
	/// </summary>
	IEnumerator PlayCupidMoveAnimation()
	{
		yield return new WaitForSeconds(0.75f);
		LeanTween.rotateY(m_CupidRole.gameObject,-50f,0.25f);
		yield return new WaitForSeconds(0.25f);
		float targetX = m_CupidRole.transform.localPosition.x - 0.3f;
		LeanTween.moveLocalX(m_CupidRole.gameObject,targetX,0.5f);
		m_CupidRole.Animation.Play("fly_start_cupid_intro");
		isMoveBack = true;
	}

	/// <summary>
	/// Only the first dialog is awaited; the second runs alongside the 3.33 s telescope pose. Two
	/// seconds after the balloon is created, all dialogs close. The flow then polls every frame
	/// until MissionClick sets isCupidActive, and waits with no timeout.
	/// </summary>
	IEnumerator FirstFlow()
	{
		m_mapUI.SetMissionSideBarState (false);
		m_mapUI.SetBaseTopActiveInfo (false, true);
		m_CupidRole.Animation.animator.Play ("fly_pose04");
		CocoStoryDialogDataModel manager = CocoStoryDialogDB.IntroDJData ("txt_story_2_1_cupid", new string[]{ GameLocalization.Get ("txt_story_2_1_cupid") });
		manager.itemRootPosition = new Vector3 (28.5f, 529, 0);
		manager.autoClose = false;
		manager.tipDelayTime = 3;
		yield return StartCoroutine (CocoStoryDialogManager.Instance.ShowDialog (manager));
		m_CupidRole.Dress.AddDressItem ("cupid_weapon_telescope", set => set.IsActive = true);
		m_CupidRole.Animation.Play ("pose04");
		manager = CocoStoryDialogDB.IntroDJData ("txt_story_2_2_cupid", new string[]{ GameLocalization.Get ("txt_story_2_2_cupid") });
		manager.itemRootPosition = new Vector3 (28.5f, 529, 0);
		manager.autoClose = false;
		manager.tipEnable = false;
		manager.hasMask = false;
		StartCoroutine (CocoStoryDialogManager.Instance.ShowDialog (manager));
		yield return new WaitForSeconds(3.33f);
		m_CupidRole.Animation.Play("fly_standby");
		// The same dress item added at 199 is re-added with IsActive false, which hides the
		// telescope again.
		m_CupidRole.Dress.AddDressItem ("cupid_weapon_telescope", set => set.IsActive = false);
		yield return new WaitForSeconds(0.5f);
		GameObject targetObj = m_mapUI.CreateMissionBalloon ();
		yield return new WaitForSeconds(2);
		CocoSignals.CocoCloseAllStoryDialog.Dispatch();


		while(!isCupidActive)
		{
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1.5f);
		m_CupidRole.Animation.animator.Play("fly_pose02");
		m_CupidRole.Animation.Play("fly_standby");
		// adapter is the adapter rect's anchorMin.x, or 0 if unassigned. Dialog x = 120 +
		// width*adapter - width/2, e.g. width 1334, adapter 0.05 gives 120 + 66.7 - 667 = -480.3.
		float adapter = m_iphoneAdapter != null ? m_iphoneAdapter.anchorMin.x : 0;
		m_CupidRole.Animation.animator.Play ("fly_pose03");
		manager = CocoStoryDialogDB.IntroDJData ("txt_story_2_3_cupid", new string[]{ GameLocalization.Get ("txt_story_2_3_cupid") });
		manager.itemRootPosition = new Vector3  (
			120+m_canvas.GetWidth()*adapter-m_canvas.GetWidth()*0.5f, 252.4f, 0);
		manager.autoClose = false;
		manager.canClickDialogClose = true;
		manager.hasMask = false;
		manager.tipEnable = false;
		manager.buttonEnable = false;
		manager.canClickMaskClose = false;

		StartCoroutine (CocoStoryDialogManager.Instance.ShowDialog (manager));
		yield return new WaitForSeconds (0.7f);
		// Width over height picks the hint: 2436x1125 gives 2.17, so goBtnHandTip1 shows; 1024x768
		// gives 1.33, so goBtnHandTip shows. Both use the same local position.
		float ratioVal = m_canvas.GetWidth () / m_canvas.GetHeight ();
		if (ratioVal >= 1.75f) {
			goBtnHandTip1.transform.localPosition = new Vector3 (36f, -21f, 0);
			goBtnHandTip1.SetActive (true);
		} else {
			goBtnHandTip.transform.localPosition = new Vector3 (36f, -21f, 0);
			goBtnHandTip.SetActive (true);
		}
	}

	/// <summary>
	/// The move and the shrink both last 0.5 s, so the bow image vanishes on the cupid. Only on
	/// completion is the real bow dress item enabled and isWearBow set.
	/// </summary>
	public void AddBow()
	{
		Vector3 handPos = CCTool.GetSceneToUIWorldPos (m_CupidRole.transform.position);
		handPos += new Vector3 (0, 1.8f, 0);
		LeanTween.move (m_imageBow.gameObject,handPos, 0.5f);
		LeanTween.scale(m_imageBow,Vector3.zero,0.5f).setOnComplete(() => {
			m_CupidRole.Dress.SetDressItemsActive("cupid_weapon_001", true);
			isWearBow = true;
		});
	}

	/// <summary>
	/// The cupid's position goes main camera to screen to UI-camera world and is raised 2 units.
	/// The finger runs from the bow's "icon" child to that point.
	/// </summary>
	public void ShowBowTip()
	{

		Vector3 handPos = m_MainCamera.WorldToScreenPoint(m_CupidRole.transform.position);
		m_GuideManager.ShowFinger(m_imageBow.transform.Find("icon").transform.position, m_UICamera.ScreenToWorldPoint(handPos)+new Vector3(0,2,0), true);
	}

	public void HideBowTip()
	{
		m_GuideManager.Stop ();
	}

	/// <summary>
	/// Has effect only before the first task is complete; it stops the finger guide and ends
	/// FirstFlow's polling loop.
	/// </summary>
	private void MissionClick()
	{
		if (!recordStateModel.IsFirstTaskComplete) {
			m_GuideManager.Stop();
			isCupidActive = true;
		}
	}

	/// <summary>
	/// The completion flag is set when the hint appears, not when it is dismissed, so it shows once
	/// even if never clicked.
	/// </summary>
	IEnumerator ShowLevelUpTip()
	{
		yield return new WaitForSeconds(5.5f);
		Debug.LogError ("ShowLevelUpTip");
		levelUpHandTip.SetActive (true);
		recordStateModel.IsLevelUpTipComplete = true;
	}

	/// <summary>
	/// The dialog opens only once CocoMainController.isPopupShowing is false; the hand tip and pose
	/// come first.
	/// </summary>
	IEnumerator ShowCupidDressTip()
	{
		CocoRoot.GetInstance<CocoGlobalRecordModel>(null).FirstTimeFlowOver = true;
		dressHanTip.SetActive(true);
		m_CupidRole.Animation.animator.Play("fly_pose06");
		while (CocoMainController.isPopupShowing) {
			yield return new WaitForEndOfFrame ();
		}
		CocoStoryDialogDataModel manager = CocoStoryDialogDB.IntroDJData ("txt_tutorial_date1_4_cupid", new string[]{ GameLocalization.Get ("txt_tutorial_date1_4_cupid") });
		manager.autoClose = false;
		manager.canClickDialogClose = true;
		manager.hasMask = false;
		manager.tipEnable = false;
		manager.itemRootPosition = new Vector3 (34, 519, 0);
		StartCoroutine (CocoStoryDialogManager.Instance.ShowDialog (manager));
		yield return new WaitForEndOfFrame ();
	}

	/// <summary>
	/// After the CupidEquipment button was clicked this returns early, so isDelayToDisplay stays
	/// true and a waiting EndLevelUpOpenPopup keeps waiting.
	/// </summary>
	private void LevelUpEnd()
	{
		if (isClickCupidEquipment) {
			return;
		}
		if (!recordStateModel.IsCupidDressTipComplete) {
			StartCoroutine(ShowCupidDressTip());
		}
		isDelayToDisplay = false;
	}

	/// <summary>
	/// The wait for LevelUpEnd happens only when CurTimeCount has reached MaxTimeCount. The
	/// "RegisterNotifications" key is written before registering, making registration one-time once
	/// the third task is complete.
	/// </summary>
	private IEnumerator EndLevelUpOpenPopup()
	{
		if (recordStateModel.CurTimeCount >= recordStateModel.MaxTimeCount) {
			while (isDelayToDisplay) {
				yield return new WaitForEndOfFrame ();
			}
		}
		yield return new WaitForSeconds (0.5f);
		if (recordStateModel.IsThirdTaskComplete && !recordStateModel.HasKey ("RegisterNotifications")) {
			recordStateModel.SetData("RegisterNotifications",true);
			CocoMainController.PluginManager.RegisterNotifications ();
		}
	}

	/// <summary>
	/// The close hint shows at most once: the "CupidDUItemClick" key and the dress-tip flag both
	/// block repeats.
	/// </summary>
	private void CupidDUItemClick(string itemName)
	{
		if (recordStateModel.IsCupidDressTipComplete) {
			return;
		}

		if (recordStateModel.HasKey ("CupidDUItemClick")) {
			return;
		}
		recordStateModel.SetData ("CupidDUItemClick", true);
		dressCloseHanTip.SetActive (true);
	}

	private void MapDUTweenEnd(bool isShow)
	{
	}

	/// <summary>
	/// A null button or ButtonKey skips the key checks, but any click still hides an active
	/// sub-task tip, each hide closing all story dialogs.
	/// </summary>
	private void OnButtonClickSignal(CocoUINormalButton button)
	{
		if (button != null && button.ButtonKey != null) {
			if (button.ButtonKey.Equals ("LevelReachedOk")) {
				levelUpHandTip.SetActive (false);
			}

			if (button.ButtonKey.Equals ("CupidEquipment")) {
				isClickCupidEquipment = true;
				dressHanTip.SetActive (false);
				CocoSignals.CocoCloseAllStoryDialog.Dispatch ();
			}

			// Completing the dress tip here also makes CupidDUItemClick return early from then on.
			if (button.ButtonKey.Equals ("CupidEquipment1")) {
				if (dressCloseHanTip.activeSelf) {
					dressCloseHanTip.SetActive (false);
				}
				if (!recordStateModel.IsCupidDressTipComplete) {
					recordStateModel.IsCupidDressTipComplete = true;
				}
			}
		}
		if (subTaskTip.activeSelf) {
			subTaskTip.SetActive (false);
			CocoSignals.CocoCloseAllStoryDialog.Dispatch ();
		}
		if (subTaskTip1.activeSelf) {
			subTaskTip1.SetActive (false);
			CocoSignals.CocoCloseAllStoryDialog.Dispatch ();
		}
	}

	private void MissionPopupOpenWithSubTask(Vector3 pPostion)
	{
	}
}
