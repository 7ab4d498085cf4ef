/*
 * Runs one round of a date minigame. Holding a finger down fills the progress bar and makes the
 * two kissing roles flirt, while observers may catch them. The round is won when the bar's
 * OnFinish fires, and lost on an observer catch or when the time bar runs out. AddListeners
 * fetches the sibling components and wires their events. initCharacter builds the main, second and
 * cupid roles plus the observers. PlayStart picks one of four guided task flows or the normal
 * start, which goes through the power popup, the time bar and StartGame's countdown. The shared
 * flag _DateGameSceneEnd lets only the first of win or loss run; the result popups then complete
 * or fail the mission and lead to a promotion popup or the next scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;
using Game;
using TabTale;

/// <summary>
/// These three components are read with GetComponent in AddListeners, so requiring them keeps those
/// reads non-null. ProcressBar is not required here; it is looked up among the children instead.
/// </summary>
[RequireComponent(typeof(DateGameTimeBar))]
[RequireComponent(typeof(DateGameObserversServer))]
[RequireComponent(typeof(DateGameKissRoleCtrl))]
public class DateGameSceneManagerBase : GameGenericSceneBase
{
	/// <summary>
	/// Parent for the observers created by ObserversServer, the second role and the phone props
	/// spawned by AddAnimation.
	/// </summary>
	[SerializeField]
	protected Transform ObserverParent;
	/// <summary>
	/// UI parent for the popups, the start countdown, the tips, the flying hearts and the finish
	/// particles. Its parent also receives the beam root.
	/// </summary>
	[SerializeField]
	protected Transform m_ResultPopup;
	/// <summary>
	/// Scene that initCharacter designates for mission creation when the scene is entered with no
	/// current mission.
	/// </summary>
	[SerializeField]
	private TallenorSceneID m_LocalSceneID = TallenorSceneID.DateGame_Nightclub;
	/// <summary>
	/// Dress id added to the cupid in initCharacter, only when DebugChangeCupidWeapon is set and
	/// god mode is enabled.
	/// </summary>
	[SerializeField]
	private string DebugCupidWeapon = string.Empty;
	[SerializeField]
	private bool DebugChangeCupidWeapon;

	/// <summary>
	/// These five references are filled in AddListeners and used by almost every later method.
	/// </summary>
	protected DateGameKissRoleCtrl RoleCtrl;
	protected DateGameObserversServer ObserversServer;
	protected DateGameProcressBar ProcressBar;
	protected DateGameTimeBar TimeBar;
	protected DateGameWatchBeamManager WatchBeamManager;
	/// <summary>
	/// Camera that renders the cupid. Its depth is 2 (above the UI camera's 1) during setup, popups
	/// and the scene finish, and 0 once StartGame's countdown ends. SetCupidPosition maps viewport
	/// points through it.
	/// </summary>
	public Camera m_CupidCamera;

	/// <summary>
	/// Press and release signals. SceneDown and SceneUp are subscribed only when play starts
	/// (StartGame or a task flow), are dropped during the second flow's dialog, and are removed in
	/// RemoveListeners.
	/// </summary>
	[Inject]
	public DownEventSignal OnSceneDown { get; set; }
	[Inject]
	public UpEventSignal OnSceneUp { get; set; }
	/// <summary>
	/// Dispatched in both RemoveListeners and PlayEnd, so popups are cleared on either exit path.
	/// </summary>
	[Inject]
	public CocoRemovePopupSignal removePopupSignal { get;set; }

	/// <summary>
	/// The three role entities are assigned in initCharacter and read by the bullet, heart and
	/// flight effects.
	/// </summary>
	protected CocoRoleEntity MainRoleEntity { get; private set; }
	protected CocoRoleEntity LessRoleEntity { get; private set; }
	protected CocoRoleEntity CupidRoleEntity { get; private set; }
	protected GameRoleDB MainRoleDB { get; private set; }
	protected GameRoleDB LessRoleDB { get; private set; }
	/// <summary>
	/// Toggled by the DateGame_Pause button, together with Time.timeScale.
	/// </summary>
	protected bool ScenePause { get; set; }
	protected MissionData curMissionData { get; set; }
	protected DateGameMissionData dateGameMissionData { get;set; }
	protected Camera m_MainCamera { get; set; }
	private Camera m_UICamera { get; set; }

	[SerializeField]
	protected bool m_Debug_SkipFlow;
	[SerializeField]
	private bool Debug_TestObserver;
	[SerializeField]
	private ObserverType m_ObserverType;
	[SerializeField]
	private bool Debug_OpenMissionGender;
	[SerializeField]
	private MissionFactoryRolesGender Debug_MissionGender;
	/// <summary>
	/// Static, so other code can set it before the scene loads. ObserverFactory applies it only
	/// while god mode is enabled.
	/// </summary>
	public static bool Debug_OpenDesienObserver { get; set;}
	public static ObserverType Debug_DesienObserver { get; set; }
	[SerializeField]
	private bool Debug_Glod;
	private bool m_SceneIsSeat { get; set; }

	/// <summary>
	/// Lazily captured on the first press, with 0 meaning "not yet captured". With a field of view
	/// of 60, the origin is 60 and the target 58.
	/// </summary>
	private float OriginFieldOfView;
	private float TargetFieldOfView;
	private string _MainRoleID;
	private string _MainRoleName;
	private bool showPromtionPopup;
	/// <summary>
	/// Holds the multi-touch setting from before the scene, so RemoveListeners can restore it.
	/// </summary>
	private bool canMultiTouch { get; set; }

	/// <summary>
	/// Saves and disables multi-touch, optionally marks all task flows done for debugging, counts
	/// this entry, resolves the components and subscribes the end-of-round events.
	/// </summary>
	protected override void AddListeners ()
	{
		canMultiTouch = Input.multiTouchEnabled;
		Input.multiTouchEnabled = false;
		if (m_Debug_SkipFlow)
		{
			recordStateModel.DateGameFinishedTimes = 24;
			recordStateModel.CreateMissionCount = 11;
			recordStateModel.IsFirstTaskComplete = true;
			recordStateModel.IsSecondTaskComplete = true;
			recordStateModel.IsThirdTaskComplete = true;
			recordStateModel.IsFourthTaskComplete = true;
		}

		if (Debug_OpenMissionGender)
		{
			MissionFactory.Debug_OpenDesignRolesGender = Debug_OpenMissionGender;
			MissionFactory.Debug_RolesGender = Debug_MissionGender;
		}

		// Counts every entry into the scene. A retry from the lose popup decrements it before
		// re-entering, so a retry is not counted twice. ShowPromotionPopup reads this count.
		recordStateModel.DateEnterTime++;
		RoleCtrl = transform.GetComponent<DateGameKissRoleCtrl>();
		ObserversServer = transform.GetComponent<DateGameObserversServer>();
		ProcressBar = transform.GetComponentInChildren<DateGameProcressBar>();
		TimeBar = transform.GetComponent<DateGameTimeBar>();
		// The beam root is created next to m_ResultPopup and moved to first sibling, so under UGUI
		// ordering it is drawn beneath the popups.
		WatchBeamManager = CocoLoad.InstantiateOrCreate<DateGameWatchBeamManager>("BeamRoot", m_ResultPopup.parent);
		WatchBeamManager.transform.SetAsFirstSibling();
		// Each end event is also forwarded to ObserversServer.SceneFinish. OnWin and OnLose check
		// _DateGameSceneEnd, so if both the bar and the timer finish, only the first one acts.
		ProcressBar.OnFinish += OnWin;
		ProcressBar.OnFinish += ObserversServer.SceneFinish;
		RoleCtrl.OnStateChange += ObserversServer.UpdateRoleState;	
		ObserversServer.onCatch += OnLose;
		TimeBar.OnTimeEnd += OnLose;
		TimeBar.OnTimeEnd+= ObserversServer.SceneFinish;
		base.AddListeners();
	}

	/// <summary>
	/// Mirrors AddListeners and also drops the press/release listeners and any result popup
	/// handlers. The popup handlers exist only if a popup was loaded, hence the null checks.
	/// </summary>
	protected override void RemoveListeners ()
	{
		Input.multiTouchEnabled = canMultiTouch;
		removePopupSignal.Dispatch ();
		OnSceneDown.RemoveListener (SceneDown);
		OnSceneUp.RemoveListener(SceneUp);
		RoleCtrl.OnStateChange -= ObserversServer.UpdateRoleState;
		ProcressBar.OnFinish -= ObserversServer.SceneFinish;
		TimeBar.OnTimeEnd -= ObserversServer.SceneFinish;
		ProcressBar.OnFinish -= OnWin;
		ObserversServer.onCatch -= OnLose;
		TimeBar.OnTimeEnd -= OnLose;
	
		if(WinPopup != null)
		{
			WinPopup.OnPopupOpen -= OnWinResultPopupOpen;
			WinPopup.OnPopupClose -= OnWinResultPopupClose;
		}
		if(LosePopup != null)
		{
			LosePopup.OnPopupOpen -= OnLoseResultPopupOpen;
			LosePopup.OnPopupClose -= OnLoseResultPopupClose;
		}
		// Cancels every running tween, including the repeating figure-eight on _8Move and the
		// delayed popup loads.
		LeanTween.cancelAll ();
		base.RemoveListeners ();
	}
	
	private Canvas m_Canvas { get; set; }
	/// <summary>
	/// Needs a Canvas among the children with worldCamera set, and needs WatchBeamManager to have
	/// been created by AddListeners. The UI camera gets depth 1 and the cupid camera depth 2, so
	/// the cupid draws over the UI until StartGame lowers it.
	/// </summary>
	protected override void initScene ()
	{
		base.initScene ();
		m_Canvas = transform.GetComponentInChildren<Canvas>();
		m_MainCamera = Camera.main;
		m_UICamera = m_Canvas.worldCamera;
		m_UICamera.depth = 1f;
		m_CupidCamera.depth = 2;
		WatchBeamManager.uiCamera = m_UICamera;
		WatchBeamManager.mainCamera = m_MainCamera;
		WatchBeamManager.uiCanvas = m_Canvas;
	}

	/// <summary>
	/// The first unfinished task in order first, second, third, fourth chooses the flow. Only the
	/// fourth flow also opens the power popup, after raising PowerNumber to at least 1. With every
	/// task done, the figure-eight starts and the power popup leads into StartGame.
	/// </summary>
	protected override void PlayStart ()
	{
		base.PlayStart();
		// Hooks the cupid's idle behaviour before any flow runs, so OnIdleExit can trigger random
		// poses.
		CupidIdleAnimEndAction();
		if (m_Debug_SkipFlow)
		{
			cupidCanPlayPos = true;
			ShowPowerPopup();
			return;
		}

		// Keeps the scene name for the OnGUI label. The static Debug_ShowInfos flag is consumed
		// here and applies to this entry only.
		_SceneName = gameGlobalData.CurSceneID.ToString();
		_ShowInfos = Debug_ShowInfos;
		Debug_ShowInfos = false;
		// The time bar is hidden at first. The power popup and the third flow move it to the
		// centre and then to the top left.
		TimeBar.m_Root.gameObject.SetActive(false);
		if (!recordStateModel.IsFirstTaskComplete)
		{
			StartCoroutine(ShowFirstFlow());
			return;
		}
		else if (!recordStateModel.IsSecondTaskComplete)
		{
			StartCoroutine(ShowSecondFlow());
			return;
		}
		else if (!recordStateModel.IsThirdTaskComplete)
		{
			StartCoroutine(ShowThirdFlow());
			return;
		}
		else if (!recordStateModel.IsFourthTaskComplete)
		{
			if (recordStateModel.PowerNumber <= 0)
			{
				recordStateModel.PowerNumber = 1;
			}
			StartCoroutine(ShowFourthFlow());
			ShowPowerPopup();
			return;
		}
		cupidCanPlayPos = true;
		ShowPowerPopup();
	}
	/// <summary>
	/// On a win, the main role is destroyed through roleControl using the id and name saved in
	/// initCharacter. The idle hook added in PlayStart is removed here.
	/// </summary>
	protected override void PlayEnd ()
	{
		if(_DateGameWin)
		{
			roleControl.DestoryMainRole(_MainRoleID, _MainRoleName);
		}
		if (_CupidIeAnim != null)
		{
			_CupidIeAnim.OnIdleExit -= OnIdleExit;
		}
		removePopupSignal.Dispatch ();
		base.PlayEnd();
	}

	/// <summary>
	/// Copies the level's bar speeds and round time into the bars. God mode with Debug_Glod
	/// replaces them with very large values.
	/// </summary>
	private void SetLevel ()
	{
		ProcressBar.SetUpTime(dateGameMissionData.sceneLevelData.sceneProcressBarUpTime);
		ProcressBar.SetDownTime(dateGameMissionData.sceneLevelData.sceneProcressBarDownTime);
		TimeBar.SetTime(dateGameMissionData.sceneLevelData.sceneTime);
		if (Debug_Glod && CocoDebugSettingsData.Instance.IsGodModeEnabled)
		{
			TimeBar.SetTime(999999);
			ProcressBar.SetUpTime(99999);
		}
	}

	#region PowerPopup
	/// <summary>
	/// Creates the potion popup and reads the potion effect when the popup opens. On close with
	/// true, the fly effect travels to the bar head and adds that effect as starting progress. One
	/// second later the time bar moves to the centre, and one second after that to the top left,
	/// whose callback is StartGame. On close with false, the potion step is skipped but the time
	/// bar path is the same.
	/// </summary>
	private void ShowPowerPopup()
	{
		DateGamePowerPotionPopup tPopup = CocoLoad.Instantiate<DateGamePowerPotionPopup>("DateGamePowerPotionPopup", m_ResultPopup);
		DateGameProwerPotionFly tPowerFly = tPopup.flyEffect;
		float tLovePotionEffect = Singleton<CupidLevelControl>.GetInstance ().GetLovePotionEffect ();
		tPopup.OnPowerPopupClose += delegate(bool pResult)
		{
			if (pResult)
			{
				Transform tFourthMaskTrans = null;
				// In the fourth flow, a mask is placed first under the time bar's grandparent. It
				// fades over 0.5 s and is destroyed after the potion lands.
				if (isInFourthFlow)
				{
					tFourthMaskTrans = CocoLoad.Instantiate<Transform>("FouthFlowMask", TimeBar.m_Center.parent.parent);
					tFourthMaskTrans.localPosition = Vector3.zero;
					tFourthMaskTrans.SetAsFirstSibling();
				}
				tPowerFly.targetTransform = ProcressBar.Head;
				tPowerFly.transform.SetParent(m_ResultPopup);
				tPowerFly.transform.localPosition = Vector3.zero;
				tPowerFly.transform.localEulerAngles = Vector3.zero;
				tPowerFly.transform.localScale = Vector3.one;
				tPowerFly.PlayAnim(delegate {
					ZenmeNia.CocoAudio.PlayOnTarget(gameObject, "sound_effect/power_up_potion-8.50");
					ProcressBar.LightEnable(true);
					ProcressBar.ShowPowerAddEffect();
					ProcressBar.AddInitProcress(tLovePotionEffect);
					LeanTween.delayedCall(1,
					() =>
					{
						if (tFourthMaskTrans != null)
						{
							LeanTween.alpha(tFourthMaskTrans.gameObject, 0f, 0.5f).setOnComplete(delegate {
								Destroy(tFourthMaskTrans.gameObject);
							});
						}

						ProcressBar.LightEnable(false);
						TimeBar.MoveToCentet(false);
						LeanTween.delayedCall(1,
						() =>
						{
							TimeBar.MoveToTopLeft(StartGame);
						});

						// Only the fourth flow flies the cupid here: from viewport (0.9, 0.02) up
						// to (0.9, 0.7) over 0.5 s. Setting cupidCanPlayPos on completion starts
						// the figure-eight.
						if (isInFourthFlow)
						{
							LeanTween.scale(CupidRoleEntity.gameObject, Vector3.one * 0.2f, 0.5f);
							LeanTween.rotateLocal(CupidRoleEntity.gameObject, new Vector3(8, 30, 0), 0.5f);
							LeanTween.value(CupidRoleEntity.gameObject, new Vector2(0.9f, 0.02f), new Vector2(0.9f, 0.7f), 0.5f).setOnUpdateVector2((Vector2 v2) =>
							{
								SetCupidPosition(v2);
							}).setOnComplete(() =>
							{
								cupidCanPlayPos = true;
							});
						}
					});
				});
			}
			else
			{
				TimeBar.MoveToCentet(false);
				LeanTween.delayedCall(1,
				() =>
				{
					TimeBar.MoveToTopLeft(StartGame);
				});
			}
		};
	}
	#endregion

	/// <summary>
	/// Zooms or moves the main camera over 3 s once the round ends. On a win, or with no observer
	/// in the Observe state, the field of view narrows by 15 (for example 60 to 45). On a catch,
	/// the camera moves to that observer's cameraPos. If cameraPos is zero, the field of view
	/// narrows by 5 instead.
	/// </summary>
	protected void SceneFinish()
	{
		m_CupidCamera.depth = 2;
		float tCurrentFieldOfView = m_MainCamera.fieldOfView;
		float tTargetFieldOfView = tCurrentFieldOfView - 15;
		// Picks the first observer found in the Observe state, which is the one that caught the
		// roles on a loss.
		AbstractDateGameObserver tObserver = ObserversServer.GetObservers().Find(item => item.State == DateGameObserverState.Observe);
		if (_DateGameWin || tObserver == null)
		{
			LeanTween.value(m_MainCamera.gameObject, tCurrentFieldOfView, tTargetFieldOfView, 3).setOnUpdate(
				(float val) =>
				{
					m_MainCamera.fieldOfView = val;
				});
		}
		else
		{
			Vector3 tCameraPos = tObserver.cameraPos;
			if (tCameraPos != Vector3.zero)
			{
				LeanTween.moveLocal(m_MainCamera.gameObject, tCameraPos, 3).setEase(LeanTweenType.easeOutQuad);
			}
			else
			{
				tTargetFieldOfView = tCurrentFieldOfView - 5;
				LeanTween.value(m_MainCamera.gameObject, tCurrentFieldOfView, tTargetFieldOfView, 3).setOnUpdate(
					(float val) =>
					{
						m_MainCamera.fieldOfView = val;
					});
			}
		}
	}

	/// <summary>
	/// Started on each press. It waits one second, cancels the camera's tweens, then narrows the
	/// field of view to the origin minus 2 over one second.
	/// </summary>
	private IEnumerator StartMoveCameraEffect()
	{
		if (OriginFieldOfView == 0)
		{
			OriginFieldOfView = m_MainCamera.fieldOfView;
			TargetFieldOfView = OriginFieldOfView - 2;
		}
		yield return new WaitForSeconds(1);
		LeanTween.cancel(m_MainCamera.gameObject);
		float tCurrentFieldOfView = m_MainCamera.fieldOfView;
		LeanTween.value(m_MainCamera.gameObject, tCurrentFieldOfView, TargetFieldOfView, 1).setOnUpdate(
			(float val) =>
			{
				m_MainCamera.fieldOfView = val;
			});
	}

	/// <summary>
	/// Called on release. It cancels the camera's tweens and returns the field of view to the
	/// captured origin over 0.3 s.
	/// </summary>
	private void StopMoveCameraEffect()
	{
		if (OriginFieldOfView == 0)
		{
			OriginFieldOfView = m_MainCamera.fieldOfView;
			TargetFieldOfView = OriginFieldOfView - 2;
		}
		LeanTween.cancel(m_MainCamera.gameObject);
		float tCurrentFieldOfView = m_MainCamera.fieldOfView;
		LeanTween.value(m_MainCamera.gameObject, tCurrentFieldOfView, OriginFieldOfView, 0.3f).setOnUpdate(
			(float val) =>
			{
				m_MainCamera.fieldOfView = val;
			});
	}

	/// <summary>
	/// Set by OnWin or OnLose and never cleared here. It stops later input, second-flow tips and
	/// the back button from acting.
	/// </summary>
	protected bool _DateGameSceneEnd { get; set; }
	private bool _DateGameWin { get; set; }
	/// <summary>
	/// Runs the win sequence: end flag, sound, stop the timer, cupid weapon shot, stop the hearts,
	/// report to GameCenterData, camera finish.
	/// </summary>
	private void OnWin()
	{
		if (_DateGameSceneEnd)
		{
			return;
		}
		_DateGameSceneEnd = true;
		_DateGameWin = true;
		cupidCanPlayPos = false;
		CocoAudio.PlaySound("sound_effect/success-2.33");
		TimeBar.EndCountDown();
		CupidAction();
		StopFlyHeart();
		GameCenterData.Instance.SuperCupid();
		SceneFinish();
	}

	/// <summary>
	/// Finds the cupid's weapon, plays its end animation and sound, then calls PlayWinEffect after
	/// that weapon's cast start time.
	/// </summary>
	private void CupidAction()
	{
		SearchCupidWeapon();
		CupidAnimCtrl.GameEnd(true);
		float GameTime = DateGameToolKit.GetCupidWeaponStartCastTime(CupidWeaponId);
		CocoAudio.PlaySound(DateGameToolKit.GetCupidWeaponSound(CupidWeaponId));
		LeanTween.delayedCall(GameTime,PlayWinEffect);
	}

	private string CupidWeaponId {get;set;}
	private GameObject _CupidBullet { get; set; }

	/// <summary>
	/// Uses the first dress id in the cupid_weapon category. For weapons that ShouldHideBullet
	/// marks, it remembers the first renderer of that dress item, which PlayWinEffect hides and
	/// cleanCharacter shows again. The weapon's animation index goes into the animator's weapon
	/// float.
	/// </summary>
	private void SearchCupidWeapon()
	{
		var tDressIds = CupidRoleEntity.Dress.GetDressIdsByCategory("cupid_weapon");
		if (tDressIds != null && tDressIds.Count > 0)
		{
			CupidWeaponId = tDressIds[0];
			if (DateGameToolKit.ShouldHideBullet(CupidWeaponId))
			{
				var tItem = CupidRoleEntity.Dress.GetDressItem(tDressIds[0]);
				if (tItem != null)
				{
					var tRenderers = tItem.ItemRenderers;
					_CupidBullet = tRenderers[0].gameObject;
				}
			}
			int WeaponAnim = DateGameToolKit.GetCupidWeaponAnim(CupidWeaponId);
			CupidRoleEntity.Animation.animator.SetFloat("weapon", (float)WeaponAnim);
		}
	}
	/// <summary>
	/// Hides the remembered bullet renderer of the weapon dress as the separate bullet prefab is
	/// fired.
	/// </summary>
	private void PlayWinEffect()
	{
		CocoAudio.PlayOnTarget(gameObject,"sound_effect/tap_daily_bonus");
		if (_CupidBullet != null)
		{
			_CupidBullet.SetActive(false);
		}
		StartCoroutine(WinEffect());
	}

	private void PlayWinParticleSystem()
	{
		CocoLoad.Instantiate("DateGameFinishEffect", m_ResultPopup);
	}

	/// <summary>
	/// Waits for the bullet flight, then starts the kiss, the observers' catch animation and the
	/// finish particles. Three seconds later it opens the win popup with the time bar's progress
	/// and remaining time.
	/// </summary>
	private IEnumerator WinEffect()
	{
		yield return StartCoroutine(ShowWeaponEffect());
		RoleCtrl.StartKiss();
		ObserversServer.PlayCatchAnim();
		PlayWinParticleSystem();
		yield return new WaitForSeconds(3);
		LoadWinPopup(TimeBar.procress, TimeBar.surplusTime);
	}

	/// <summary>
	/// Returns at once if no weapon was found. Otherwise it spawns bullet/ plus the weapon id on
	/// the cupid, places it at the weapon's bullet bone (searched under the parent of the root
	/// bone), doubles its scale and keeps it hidden while it is aimed.
	/// </summary>
	private IEnumerator ShowWeaponEffect()
	{
		if (string.IsNullOrEmpty(CupidWeaponId))
		{
			yield break;
		}
		float tTime = 0.5f;
		string tButtPath = "bullet/" + CupidWeaponId;
		GameObject tButtle = CocoLoad.Instantiate(tButtPath, CupidRoleEntity.transform);
		string tBulletBone = DateGameToolKit.GetCupidWeaponBubbleBone(CupidWeaponId);
		Transform tBoneRoot = CupidRoleEntity.Body.GetBone(CocoRoleBoneID.Root).parent;
		Transform tButtleBone = tBoneRoot.FindNode(tBulletBone, true);
		Vector3 tPos = tButtleBone.position;
		Quaternion tRot = tButtleBone.rotation;
		tButtle.transform.SetPositionAndRotation(tPos, tRot);
		tButtle.transform.localScale = Vector3.one * 2;

		tButtle.SetActive(false);
		Transform tMainHead = MainRoleEntity.Body.GetBone(CocoRoleBoneID.Head);
		Transform tLessHead = LessRoleEntity.Body.GetBone(CocoRoleBoneID.Head);
		Vector3 tHeadMiddlePos = Vector3.Lerp(tMainHead.position, tLessHead.position, 0.5f);
		// The midpoint is expressed in the main camera's viewport, then turned back into a world
		// point through the cupid camera, so the bullet aims at where the heads appear on screen
		// even though a different camera draws the cupid.
		Vector3 tCameraViewPos = m_MainCamera.WorldToViewportPoint(tHeadMiddlePos);//此坐标为主角与副角的中心点位置
		Vector3 tCupidPosition = tButtle.transform.position;
		tCameraViewPos.z = m_CupidCamera.transform.position.z - tCupidPosition.z;//摄像机相对子弹的z方向
		Vector3 tTarget = m_CupidCamera.ViewportToWorldPoint(tCameraViewPos);
        tButtle.transform.LookAt(tTarget);//转向目标点
		
		// Flies for 0.5 s (tTime). The wait below matches this flight.
		LeanTween.move(tButtle, tTarget, tTime);

		// Trail points are cleared a frame after the bullet is placed and before it is shown, so
		// the trail starts from its visible position.
		yield return new WaitForEndOfFrame();
		TrailRenderer tTrailRenderer = tButtle.transform.GetComponentInChildren<TrailRenderer>();
		if (tTrailRenderer != null)
		{
			tTrailRenderer.Clear();
		}
		tButtle.SetActive(true);
		yield return new WaitForSeconds(tTime);
		// After arrival, the first child renderer is hidden and the whole bullet is destroyed one
		// second later.
		Renderer tRenderer = tButtle.GetComponentInChildren<Renderer>();
		if (tRenderer != null)
		{
			tRenderer.gameObject.SetActive(false);
		}
		Destroy(tButtle, 1);
	}

	/// <summary>
	/// Runs the loss sequence. The bar is marked finished and stopped, the timer ends, the roles
	/// are caught flirting, and the lose popup loads after 3 s. Unlike a win, the hearts already in
	/// flight are stopped as well.
	/// </summary>
	protected void OnLose()
	{
		if (_DateGameSceneEnd)
		{
			return;
		}
		_DateGameSceneEnd = true;
		cupidCanPlayPos = false;
		CocoAudio.PlaySound("sound_effect/miss-8.57");
		ProcressBar.finish = true;
		ProcressBar.StopMoveBar();
		TimeBar.EndCountDown();
		RoleCtrl.CatchFlirt();
		LeanTween.delayedCall(3, LoadLosePopup);
		StopFlyHeart();

		SceneFinish();
		StopFlyHeartAnim();
	}

	#region 人物初始化
	/// <summary>
	/// If no mission exists yet, the designated scene statics are switched to this scene while the
	/// base creates the mission, then restored. Roles missing from the mission fall back to fixed
	/// ids. The main role is taken from roleControl and the second is created as a temporary role.
	/// The cupid, animators, observers and beam heads are set up afterwards.
	/// </summary>
	protected override void initCharacter()
	{
		bool tOpenDesiren = false;
		TallenorSceneID tDesienScene = TallenorSceneID.DateGame_Nightclub;//指定的场景
		bool tResetDesignMission = false;//直接进入日期场景时置为true
		if (Singleton<MissionController>.GetInstance().GetCurMissionData() == null)
		{
			tResetDesignMission = true;
			tOpenDesiren = DateGameMissionData.DebugOpenDesignatedScene;
			tDesienScene = DateGameMissionData.DebugDesignatedScene;
			DateGameMissionData.DebugOpenDesignatedScene = true;
			DateGameMissionData.DebugDesignatedScene = m_LocalSceneID;
		}
		
		base.initCharacter();// 获得关卡数据，角色信息
		curMissionData = BaseMissionData;
		curMissionData.dateGameMissionData.ResetDifficult();//重新初始化难度

		if (tResetDesignMission)//直接进入DateGameScene
		{
			DateGameMissionData.DebugOpenDesignatedScene = tOpenDesiren;
			DateGameMissionData.DebugDesignatedScene = tDesienScene;
		}

		CreateCupidEntity();
		MainRoleDB = curMissionData.GetMainEntity();
		LessRoleDB = curMissionData.GetSecondEntity();

		// Fallback pair used when the mission has no main or no second entity.
		if (MainRoleDB == null)
		{
			MainRoleDB = new GameRoleDB(GameRoleID.Tallenor, GameRoleID.Tallenor.ToString());
		}
		if (LessRoleDB == null)
		{
			LessRoleDB = new GameRoleDB(GameRoleID.Mark, GameRoleID.Mark.ToString());
		}

		// Saved so PlayEnd can destroy this main role after a win.
		_MainRoleID = MainRoleDB.roleID.ToString();
		_MainRoleName = MainRoleDB.name;

		MainRoleEntity = roleControl.GetOrCreateMainRole(MainRoleDB.roleID.ToString(), MainRoleDB.name);
		// Hair morph is applied to any role whose id string is not Cupid.
		if (MainRoleDB.roleID.ToString() != "Cupid")
		{
			GameCreateRoleTool.Instance.SetHairMorph(MainRoleEntity);
		}
		MainRoleEntity.gameObject.SetActive(true);
		GameCreateRoleTool.Instance.SetRoleEntity(MainRoleEntity,MainRoleDB);
		GameDressupData.ReplaceDoubleMaterials(MainRoleEntity,MainRoleDB.roleID);
        
		// The second role is created as a temporary role under ObserverParent.
		LessRoleEntity = roleControl.CreateTempRole(LessRoleDB.roleID.ToString(), LessRoleDB.name, ObserverParent,false);
		if(LessRoleDB.roleID.ToString() != "Cupid")
		{
			GameCreateRoleTool.Instance.SetHairMorph(LessRoleEntity);
		}
		GameCreateRoleTool.Instance.SetRoleEntity(LessRoleEntity, LessRoleDB);
		GameDressupData.ReplaceDoubleMaterials(LessRoleEntity, LessRoleDB.roleID);
		
		CupidRoleEntity = m_CupidRole;
		// The cupid stays hidden until the first task is complete. ShowFirstFlow activates it
		// itself.
		if (recordStateModel.IsFirstTaskComplete)
		{
			CupidRoleEntity.gameObject.SetActive (true);
		}
		else
		{
			CupidRoleEntity.gameObject.SetActive (false);
		}
		CupidRoleEntity.transform.localScale = _CupidStartScale;
		CupidRoleEntity.transform.localEulerAngles = _CupidStartAngle;
		// The z chosen here is kept by later SetCupidPosition calls, which only change x and y.
		Vector3 position = m_CupidCamera.transform.position;
		position.z -= 0.8f;
		
		CupidRoleEntity.transform.localPosition = position;

		SetCupidPosition(_OriginCupidViewPosition);
		SetRolesAnim();
		SetRolePosition();//为使场景在编辑器中在main camera视角下看效果

		// Done after the SetRolePosition hook, so both roles end up at the second role's world
		// position.
		MainRoleEntity.transform.position = LessRoleEntity.transform.position;

		UnitySingleton<DateGameObserverRandomDress>.Instance.CollectAllDress(MainRoleEntity,LessRoleEntity);

		dateGameMissionData = curMissionData.dateGameMissionData;

		// Must follow the dateGameMissionData assignment above, because SetLevel reads its level
		// data.
		SetLevel ();
		
		CreateObservers();

		if(DebugChangeCupidWeapon && !string.IsNullOrEmpty(DebugCupidWeapon) && CocoDebugSettingsData.Instance.IsGodModeEnabled)
		{
			CupidRoleEntity.Dress.AddDressItem(DebugCupidWeapon);
		}

		// The beam manager gets both head bones, which are the same anchors the hearts and bullet
		// aim at.
		Transform tMainHead = MainRoleEntity.Body.GetBone(CocoRoleBoneID.Head);
		Transform tLessHead = LessRoleEntity.Body.GetBone(CocoRoleBoneID.Head);
		WatchBeamManager.kissRoleMainHead = tMainHead;
		WatchBeamManager.kissRoleLessHead = tLessHead;
	}

	/// <summary>
	/// Hook for derived scenes to place the roles. The base does nothing, and initCharacter
	/// afterwards snaps the main role to the second.
	/// </summary>
	protected virtual void SetRolePosition()
	{
	}

	/// <summary>
	/// Write-only helper that gives both roles the same local position.
	/// </summary>
	protected Vector3 RolePosition
	{
		set{
			MainRoleEntity.transform.localPosition = value;
			LessRoleEntity.transform.localPosition = value;
		}
	}
	
	/// <summary>
	/// Restores the weapon's hidden bullet renderer, so the dress item is complete again, and stops
	/// the cupid's tweens before the base cleans the roles.
	/// </summary>
	protected override void cleanCharacter ()
	{
		ClearRolesAnim();
		
		if (_CupidBullet != null)
		{
			_CupidBullet.SetActive(true);
			_CupidBullet = null;
		}
		LeanTween.cancel(CupidRoleEntity.gameObject);
		base.cleanCharacter ();
	}

	/// <summary>
	/// Starts from _OriginCupidViewPosition and tweens over 0.75 s to _TargetCupidViewPosition,
	/// scaling to _CupidEndScale and rotating to _CupidEndAngle. The popup open handlers set the
	/// target first and pass FlyEnd as the callback.
	/// </summary>
	private void CupidFly(Action pAction)
	{
		SetCupidPosition(_OriginCupidViewPosition);
		LeanTween.scale(CupidRoleEntity.gameObject, _CupidEndScale, 0.75f);
		LeanTween.rotateLocal(CupidRoleEntity.gameObject, _CupidEndAngle, 0.75f);            
		LeanTween.value(CupidRoleEntity.gameObject,
			_OriginCupidViewPosition,
			_TargetCupidViewPosition,
			0.75f).setOnUpdateVector2((Vector2 v2) =>
		{
			SetCupidPosition(v2);
		}).setOnComplete(pAction);
	}

	/// <summary>
	/// Takes a viewport point in x and y; Vector2 arguments convert with z set to 0, which is
	/// replaced here. Depth 0.8 is used for the conversion, and the entity's current world z is
	/// kept, so only its screen position changes.
	/// </summary>
	protected void SetCupidPosition(Vector3 pViewPosition)
	{
		pViewPosition.z = 0.8f;
		Vector3 tWorldPosition = m_CupidCamera.ViewportToWorldPoint(pViewPosition);
		tWorldPosition.z = CupidRoleEntity.transform.position.z;
		CupidRoleEntity.transform.position = tWorldPosition;
	}

	private CocoRoleEntity _MainFlirt { get; set; }
	
	/// <summary>
	/// Picks the animator pair for the two role ids and seat state, and expects at least two
	/// entries. In standing scenes, the first non-girl role (main role first) gets the pose02 phone
	/// events. If both roles are girls, neither gets them.
	/// </summary>
	private void SetRolesAnim()
	{
		m_SceneIsSeat = curMissionData.dateGameMissionData.sceneData.roleState == SceneKissRoleState.Seat;
		List<string> tAnimators = Singleton<DateGameAnimDate>.GetInstance().GetAnimatorsAnimator(MainRoleDB.roleID, LessRoleDB.roleID, m_SceneIsSeat);
		string tMainAnimator = tAnimators[0];
		string tLessAnimator = tAnimators[1];
		MainRoleEntity.Animation.SetAnimatorController(tMainAnimator);
		LessRoleEntity.Animation.SetAnimatorController(tLessAnimator);

		RoleKissFlirtStart2Cycle tMainRoleFlirtBehaviour = MainRoleEntity.Animation.animator.GetBehaviour<RoleKissFlirtStart2Cycle>();
		RoleKissFlirtStart2Cycle tLessRoleFlirtBehaviour = LessRoleEntity.Animation.animator.GetBehaviour<RoleKissFlirtStart2Cycle>();

		// Stays the main role unless the roles differ and the main role is a girl; in that case
		// the second role is used.
		_MainFlirt = MainRoleEntity;
		if(MainRoleDB.roleID != LessRoleDB.roleID && RoleUtils.IsGirl(MainRoleDB.roleID))
		{
			_MainFlirt = LessRoleEntity;
		}
		
		if (!m_SceneIsSeat)
		{
			if (!RoleUtils.IsGirl(MainRoleDB.roleID))
			{
				BoyPlayPose02 MainRoleBehaviour = MainRoleEntity.Animation.animator.GetBehaviour<BoyPlayPose02>();
				MainRoleBehaviour.open = true;
				MainRoleBehaviour.OnPose02Enter += ShowKissRolePhone;
				MainRoleBehaviour.OnPose02Exit += HideKissRolePhone;
			}
			else if(!RoleUtils.IsGirl(LessRoleDB.roleID))
			{
				BoyPlayPose02 LessRoleBehaviour = LessRoleEntity.Animation.animator.GetBehaviour<BoyPlayPose02>();
				LessRoleBehaviour.open = true;
				LessRoleBehaviour.OnPose02Enter += ShowKissRolePhone;
				LessRoleBehaviour.OnPose02Exit += HideKissRolePhone;
			}
		}
	}

	/// <summary>
	/// Null checks let this run even if initCharacter stopped before creating the roles.
	/// </summary>
	private void ClearRolesAnim()
	{
		if (MainRoleEntity != null)
			MainRoleEntity.Animation.CleanAnimatorController();

		if (LessRoleEntity != null)
			LessRoleEntity.Animation.CleanAnimatorController();
	}

	/// <summary>
	/// One phone prop per animation id, created on first show and afterwards only toggled.
	/// </summary>
	private Dictionary<int,Animation> _KissRolePhone = new Dictionary<int, Animation>();
	List<string> animPath = new List<string>{
		"kiss_role_phone_001",
		"kiss_role_phone_002"
	};
	
	/// <summary>
	/// Creates the prop on first use or reactivates the cached one, then plays its pose02 clip.
	/// </summary>
	private void ShowKissRolePhone(int pAnimID)
	{
		if (!_KissRolePhone.ContainsKey(pAnimID))
		{
			AddAnimation(pAnimID);
		}
		else
		{
			_KissRolePhone[pAnimID].gameObject.SetActive(true);
		}
		
		_KissRolePhone[pAnimID].Play("player01_date_kiss01_pose02");
	}
	
	/// <summary>
	/// Ids never shown are ignored.
	/// </summary>
	private void HideKissRolePhone(int pAnimID)
	{
		if (!_KissRolePhone.ContainsKey(pAnimID))
			return;
		_KissRolePhone[pAnimID].gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Picks one of the animPath prefabs at random, under ObserverParent at the second role's local
	/// position.
	/// </summary>
	private void AddAnimation(int pAnimID)
	{
		GameObject tPhone = CocoLoad.Instantiate(animPath.GetRandomItem (), ObserverParent);
		tPhone.transform.localPosition = LessRoleEntity.transform.localPosition;
		_KissRolePhone.Add(pAnimID, tPhone.GetComponentInChildren<Animation>());
	}

	#endregion

	#region Start
	/// <summary>
	/// Public entry used as the time bar's MoveToTopLeft callback.
	/// </summary>
	public void StartGame()
	{
		StartCoroutine(_StartGame());
	}

	/// <summary>
	/// Plays the start countdown before lowering the cupid camera below the UI. The promotion flag
	/// is set after exactly one finished game, unless the Promotion_popup key is already recorded.
	/// Input, observers and the timer start only after the countdown.
	/// </summary>
	private IEnumerator _StartGame ()
	{
		DateGameStartCountDown tStart = CocoLoad.Instantiate<DateGameStartCountDown>("DateGameStartCountDown", m_ResultPopup);
		yield return tStart.Anim();
		
		m_CupidCamera.depth = 0;
		
		if (recordStateModel.DateGameFinishedTimes == 1 && !recordStateModel.HasKey("Promotion_popup"))
		{
			showPromtionPopup = true;
		}
		
		OnSceneDown.AddListener(SceneDown);
		OnSceneUp.AddListener(SceneUp);
		ObserversServer.StartShow();
		TimeBar.StartCountDown();
		ProcressBar.StopMoveBar();
	}
	#endregion

	/// <summary>
	/// Touches on UGUI are ignored. In the first flow, any press hides the hand tip, which is what
	/// ShowFirstFlow waits for. Flirting, the bar, the hearts and the camera zoom start only while
	/// the roles are neither caught nor kissing.
	/// </summary>
	protected virtual void SceneDown(FingerDownEvent pEvent)
	{
		if (TouchUtils.IsTouchingUGUI())
			return;

		// m_FirstFlowHandTip is assigned in ShowFirstFlow before its first yield, so it exists
		// before any press can reach here.
		if (!recordStateModel.IsFirstTaskComplete)
		{
			m_FirstFlowHandTip.SetActive(false);
			mHoldTip.gameObject.SetActive(false);
		}

		if (_DateGameSceneEnd)
		{
			return;
		}
		if (RoleCtrl.State != DateGameRolerState.Catch && RoleCtrl.State != DateGameRolerState.Kiss)
		{
			ProcressBar.StartMoveBar();
			RoleCtrl.StartFlirt();
			canFlyHeart = true;
			StartCoroutine(StartMoveCameraEffect());
		}

		OnSecondFlowSceneDown();
	}

	/// <summary>
	/// Hearts stop on every release, even after the round ends. The second-flow hook runs before
	/// the end check because it checks the flag itself.
	/// </summary>
	protected virtual void SceneUp(FingerUpEvent pEvent)
	{
		canFlyHeart = false;
		OnSecondFlowSceneUp();
		if (_DateGameSceneEnd)
		{
			return;
		}
		if (RoleCtrl.State != DateGameRolerState.Catch && RoleCtrl.State != DateGameRolerState.Kiss)
		{
			StopMoveCameraEffect();
			ProcressBar.StopMoveBar();
			RoleCtrl.EndFlirt();
		}

		// Brings the first flow's hand and hold tips back, so the player is prompted to press
		// again.
		if (!recordStateModel.IsFirstTaskComplete)
		{
			m_FirstFlowHandTip.SetActive(true);
			mHoldTip.gameObject.SetActive(true);
		}
	}

	#region Observers工厂方法
	/// <summary>
	/// One observer per observerData entry of the mission.
	/// </summary>
	protected virtual void CreateObservers ()
	{
		dateGameMissionData.observerDatas.ForEach (data => {
			ObserverFactory(data);
		});
	}

	protected List<DateGameObserverBase> Observers = new List<DateGameObserverBase>();
	/// <summary>
	/// No observers are created until the first task is complete, so the first flow has none. The
	/// debug overrides change pData in place before ObserversServer builds the observer. Each
	/// result goes to the Observers list and the SetDateGameObserverData hook.
	/// </summary>
	protected void ObserverFactory(DateGameMissionObserverData pData)
	{
		if(!recordStateModel.IsFirstTaskComplete)
		{
			return;
		}
		//调试设置在此添加
		if (Debug_Glod && CocoDebugSettingsData.Instance.IsGodModeEnabled)
		{
			pData.observerLevel.idleTime_Min = 999999;
			pData.observerLevel.idleTime_Max = 9999999f;
			pData.observerLevel.warningTime = 9999999f;
		}

		if (Debug_TestObserver&& CocoDebugSettingsData.Instance.IsGodModeEnabled)
		{
			pData.ObserverData.observerType = m_ObserverType;
		}

		if (Debug_OpenDesienObserver && CocoDebugSettingsData.Instance.IsGodModeEnabled)
		{
			pData.ObserverData.observerType = Debug_DesienObserver;
		}

		DateGameObserverBase tOb = ObserversServer.CreateObserver(pData, ObserverParent);
		SetDateGameObserverData(tOb);
		Observers.Add(tOb);
	}

	protected virtual void SetDateGameObserverData(DateGameObserverBase pData)
	{
	}
	#endregion

	/// <summary>
	/// Reports completion, then sends the increased finished count.
	/// </summary>
	protected void MissionComplete()
	{
		Singleton<MissionController> .GetInstance ().HandleMissionComplete ();
		recordStateModel.DateGameFinishedTimes++;
		DateGameToolKit.DDNASent(recordStateModel.DateGameFinishedTimes);
	}

	protected void MissionFailed()
	{
		Singleton<MissionController> .GetInstance ().HandleMissionFailed ();
	}

	/// <summary>
	/// The pause button flips between time scale 0 and 1. Other button names go to the base.
	/// </summary>
	protected override void OnButtonClickWithButtonName (CocoUINormalButton button, string pButtonName)
	{
		switch(pButtonName)
		{
			case "DateGame_Pause":
				if (ScenePause)
				{
					Time.timeScale = 1;
				}
				else
				{
					Time.timeScale = 0;
				}
				ScenePause = !ScenePause;
				break;
			default:
				base.OnButtonClickWithButtonName (button, pButtonName);
				break;
		}
	}

	protected DateGameWinPopup WinPopup { get; set; }
	protected DateGameLosePopup LosePopup { get; set; }

	/// <summary>
	/// Opens the win popup with the bar progress and remaining time, hands it the cupid for its
	/// flight, subscribes its open and close events, and slides the progress bar away.
	/// </summary>
	private void LoadWinPopup(float pPre, float pSurplusTime)
	{
		WinPopup = CocoLoad.Instantiate<DateGameWinPopup>("DateGameWinPopup", m_ResultPopup);
		WinPopup.TaskExp = Singleton<CupidLevelControl>.GetInstance().GetPreFillBonus (curMissionData);
		WinPopup.SetSceneInit(pPre, pSurplusTime);
		WinPopup.m_CupidRole = CupidRoleEntity;
		WinPopup.OnPopupOpen += OnWinResultPopupOpen;
		WinPopup.OnPopupClose += OnWinResultPopupClose;
		HideProgressBar();
	}
	/// <summary>
	/// Moves the bar root up by 200 local units over 0.5 s.
	/// </summary>
	private void HideProgressBar ()
	{
		Transform tRoot = ProcressBar.Root;
		LeanTween.moveLocalY(tRoot.gameObject, tRoot.localPosition.y + 200, 0.5f);
	}

	/// <summary>
	/// Called 3 s after a loss through LeanTween.delayedCall.
	/// </summary>
	private void LoadLosePopup()
	{
		CupidAnimCtrl.GameEnd (false);
		LosePopup = CocoLoad.Instantiate<DateGameLosePopup>("DateGameLosePopup", m_ResultPopup);
		LosePopup.OnPopupOpen += OnLoseResultPopupOpen;
		LosePopup.OnPopupClose += OnLoseResultPopupClose;
	}

	/// <summary>
	/// Opening the win popup completes the mission. The popup's cupid anchor is converted to a
	/// viewport point through the UI camera, then reused through the cupid camera by CupidFly.
	/// </summary>
	private void OnWinResultPopupOpen(Transform pCupidTransform)
	{
		MissionData tData = Singleton<MissionController>.GetInstance ().GetCurMissionData ();
		DateGameToolKit.DDNAMissionCompleted(tData);
		MissionComplete ();

		Vector2 tViewportPoint = m_UICamera.WorldToViewportPoint(pCupidTransform.position);
		_TargetCupidViewPosition = tViewportPoint;
		CupidFly(() => {
			CupidAnimCtrl.FlyEnd();
		});
	}

	/// <summary>
	/// Same flight as on a win, without completing the mission.
	/// </summary>
	private void OnLoseResultPopupOpen(Transform pCupidTransform)
	{
		Vector2 tViewportPoint = m_UICamera.WorldToViewportPoint(pCupidTransform.position);
		_TargetCupidViewPosition = tViewportPoint;
		CupidAnimCtrl.GameEnd (false);
		CupidFly(() => {
			CupidAnimCtrl.FlyEnd();
		});
	}

	/// <summary>
	/// Clears the replay flag, then goes through the promotion check.
	/// </summary>
	private void OnWinResultPopupClose(bool pResult)
	{
        gameGlobalData.isReplayDataGame = false;
		ShowPromotionPopup(true);
	}
	
	private void OnLoseResultPopupClose(bool pResult)
	{
		// A retry undoes this entry's DateEnterTime increment, because re-entering the scene
		// increments it again, and marks the next entry as a replay.
		if(pResult)//重试
		{
			recordStateModel.DateEnterTime--;
            gameGlobalData.isReplayDataGame = true;
            CocoMainController.EnterScene(gameGlobalData.CurSceneID);
		}
		else//退出扣题库
		{
			// Quitting fails the mission, goes through the promotion check and disposes the first
			// mission of the first task.
			MissionFailed();
			ShowPromotionPopup(false);
            gameGlobalData.isReplayDataGame = false;
            Singleton<MissionController>.GetInstance().DisposeFirstMissionInFirstTask();
		}
	}

	/// <summary>
	/// A purchased full version goes straight on. Otherwise, on entry counts of 3 or more that are
	/// odd (3, 5, 7 and so on), the special offer is shown while its end time is still ahead, else
	/// the promotion. Closing either one reaches EnterNextScene through OnPopupClose.
	/// </summary>
	private void ShowPromotionPopup(bool isWin)
	{
		if(m_StoreControl.IsPurchased(TallenorStoreID.FullVersion))
		{
			EnterNextScene();
		}
		else
		{
			if(recordStateModel.DateEnterTime>=3 && recordStateModel.DateEnterTime%2==1)
			{
				if((recordStateModel.specialOfferTime-System.DateTime.Now).TotalSeconds > 0 )
				{
					CocoMainController.ShowPopup ("SpecialOffer", IModalMaskType.NonMasked, CocoAudioID.None);
				}
				else
				{
					CocoMainController.ShowPopup ("Promotion_popup", IModalMaskType.NonMasked, CocoAudioID.None);
				}
			}
			else
			{
				EnterNextScene();
			}
		}
	}

	/// <summary>
	/// The base handles the key first. Other keys need no extra step here.
	/// </summary>
	protected override void OnPopupClose (string key)
	{
		base.OnPopupClose(key);
		switch(key)
		{
			// Closing the special offer or the promotion moves on to the next scene.
			case "SpecialOffer":
			case "Promotion_popup":
				EnterNextScene();
				break;
		}
	}
	#region 飞心
	/// <summary>
	/// Once StopFlyHeart sets this, setting canFlyHeart to true no longer starts heart coroutines
	/// for the rest of the scene.
	/// </summary>
	private bool _SceneEnd { get; set; }
	private void StopFlyHeart()
	{
		canFlyHeart = false;
		_SceneEnd = true;
	}
	private bool _CanFlyHeart;
	/// <summary>
	/// Setting true (before the end) starts the interval and spawner coroutines, and both loop
	/// while the flag stays true. Setting false lets them finish and resets the interval to 1 s.
	/// </summary>
	private bool canFlyHeart
	{
		get { return _CanFlyHeart; }
		set
		{
			_CanFlyHeart = value;
			if (_CanFlyHeart && !_SceneEnd)
			{
				StartCoroutine(FlyHeartInterval());
				StartCoroutine(CreateFlyHeart());
			}
			else
			{
				_FlyHeartInterval = 1;
			}
		}
	}

	/// <summary>
	/// Shortens the spawn interval from 0.8 s to 0.25 s over two seconds of holding. After 1 s it
	/// is 0.525 s; Mathf.Lerp clamps, so it stays at 0.25 s after that.
	/// </summary>
	IEnumerator FlyHeartInterval()
	{
		float _StartTime = Time.time;
		float _EndTime = Time.time;
		while (canFlyHeart)
		{
			_EndTime = Time.time;				
			_FlyHeartInterval = Mathf.Lerp(0.8f, 0.25f, (_EndTime - _StartTime) / (2));
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// The start point is fixed at the moment of the press: the heads' midpoint is taken to screen
	/// space through the main camera, then into the UI camera's world at the bar head's depth. Each
	/// heart then starts within 0.2 units of that point, flies to the bar head, and the next one
	/// waits the current interval.
	/// </summary>
	IEnumerator CreateFlyHeart ()
	{                
		Vector3 tEndPos = ProcressBar.Head.transform.position;
		Vector3 tMainHead = MainRoleEntity.Body.GetBone(CocoRoleBoneID.Head).transform.position;
		Vector3 tLessHead = LessRoleEntity.Body.GetBone(CocoRoleBoneID.Head).transform.position;
		
		Vector3 tMiddle = Vector3.Lerp(tMainHead, tLessHead, 0.5f);
		
		//以下计算来自Camera.ScreenToWorldPoint的文档，Z轴是一样的
		Vector3 tStartPos = tMiddle;
		// The screen z is replaced by the distance along z from the UI camera to the bar head, so
		// ScreenToWorldPoint lands in the bar head's plane.
		Vector3 ScreenPos = m_MainCamera.WorldToScreenPoint(tStartPos);
		ScreenPos.z = tEndPos.z - m_UICamera.transform.position.z;
		tStartPos = m_UICamera.ScreenToWorldPoint(ScreenPos);
		
		while (canFlyHeart)
		{
			if (!canFlyHeart)
				yield break;

			Vector3 tRan = UnityEngine.Random.insideUnitCircle*0.2f;
			Vector3 tRandomStartPos = new Vector3(tRan.x + tStartPos.x, tRan.y + tStartPos.y, tStartPos.z);

			FlyHeartFactory().PlayAnim(new Vector3[] { tRandomStartPos, tRandomStartPos, tEndPos, tEndPos });
			yield return new WaitForSeconds(_FlyHeartInterval);
		}
	}

	/// <summary>
	/// Stops every pooled heart, including ones still flying.
	/// </summary>
	private void StopFlyHeartAnim()
	{
		_FlyHeartCache.ForEach (item => {
			item.StopAnim ();
		});
	}

	private Transform _FlyHeartRoot{ get; set;}
	private List<DateGameHeartFlyControl> _FlyHeartCache = new List<DateGameHeartFlyControl>();
	private float _FlyHeartInterval = 1;
	/// <summary>
	/// Pool of heart controls. An entry is reused once its GameObject is inactive, and a new one is
	/// created under m_ResultPopup only when none is free.
	/// </summary>
	private DateGameHeartFlyControl FlyHeartFactory()
	{
		DateGameHeartFlyControl tControl = _FlyHeartCache.Find(item => item.gameObject.active != true);
		if(tControl == null)
		{
			if(_FlyHeartRoot == null)
			{
				_FlyHeartRoot = m_ResultPopup;
			}
			tControl = DateGameHeartFlyControl.Create (_FlyHeartRoot);
			_FlyHeartCache.Add(tControl);
		}
		return tControl;
	}
	#endregion
	private bool tCanshow = true;
	/// <summary>
	/// The S key adds full progress through AddInitProcress(1f). The label shows the scene name
	/// when the info flag was on at PlayStart.
	/// </summary>
	private void OnGUI()
	{
		if (Input.GetKeyDown(KeyCode.S) && tCanshow)//跳过一个任务直接完成当前任务，这是测试代码
		{
			ProcressBar.AddInitProcress(1f);
		}

		if (_ShowInfos)
		{
			// Bottom-left label, 150 by 30 pixels.
			GUI.Label(new Rect(0, Screen.height - 30, 150, 30), _SceneName);
		}
	}

	private string _SceneName = string.Empty;
	public static bool Debug_ShowInfos = false;
	private bool _ShowInfos = false;

	#region 新手节点
	private GameObject _HoldTip;
	/// <summary>
	/// Created on first read under m_ResultPopup. Unity's null check also recreates it if the
	/// object was destroyed.
	/// </summary>
	private GameObject mHoldTip
	{
		get
		{
			if (_HoldTip == null)
			{
				_HoldTip = CocoLoad.Instantiate("DateGameHoldTip", m_ResultPopup);
			}
			return _HoldTip;
		}
	}
	private GameObject _DontTouchTip;
	private GameObject mDontTouchTip
	{
		get
		{
			if (_DontTouchTip == null)
			{
				_DontTouchTip = CocoLoad.Instantiate("DateGameDontTouchTip", m_ResultPopup);
			}
			return _DontTouchTip;
		}
	}
	private GameObject _LiftFingerTip;
	private GameObject mLiftFingerTip
	{
		get
		{
			if (_LiftFingerTip == null)
			{
				_LiftFingerTip = CocoLoad.Instantiate("DateGameLiftFingerTip", m_ResultPopup);
			}
			return _LiftFingerTip;
		}
	}
	private GameObject m_FirstFlowHandTip;

	/// <summary>
	/// Second-flow state. ObserversIsWatch is true between observer 0's warning and its next idle,
	/// and FingerIsDown follows the player's press and release.
	/// </summary>
	private bool m_SecondFlowObserversIsWatch;
	private bool mIsSecondFlow;
	private bool mSecondDialogOpening;
	private bool m_SecondFlowFingerIsDown;
	/// <summary>
	/// Cached visibility of each tip, so repeated requests with the same value do nothing.
	/// </summary>
	private bool _SecondFlowLiftFingerTipState;
	private bool _SecondFlowWaitIdleFingerTip;
	private bool isInThirdFlow;
	private bool isInFourthFlow;

	/// <summary>
	/// The first flow has no countdown, timer or observers: input is live at once. It waits until
	/// the first press hides the hand tip, then lights the bar and flies the cupid up to its
	/// figure-eight spot.
	/// </summary>
	private IEnumerator ShowFirstFlow()
	{
		OnSceneDown.AddListener(SceneDown);
		OnSceneUp.AddListener(SceneUp);
		ProcressBar.StopMoveBar();
		ProcressBar.OnFinish += () =>
		{
			m_FirstFlowHandTip.SetActive(false);
			mHoldTip.gameObject.SetActive(false);
		};

		// Reading mHoldTip here creates the hold tip.
		GameObject tHoldTip = mHoldTip;
		m_FirstFlowHandTip = CocoLoad.Instantiate("HandTip", m_ResultPopup);
		m_FirstFlowHandTip.transform.localPosition = new Vector3(300, -300, -0.2f);
		m_FirstFlowHandTip.SetActive(false);
		
		SetCupidPosition(new Vector2(0.9f, 0.02f));
		CupidRoleEntity.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		CupidRoleEntity.transform.localEulerAngles = Vector3.zero;
		CupidRoleEntity.transform.LookAt(m_CupidCamera.transform);
		m_CupidRole.Animation.animator.Play("fly_pose05");
		CupidRoleEntity.gameObject.SetActive(true);
		m_FirstFlowHandTip.SetActive(true);
		// SceneDown deactivates the hand tip on a press, and the bar's OnFinish deactivates it
		// too. Either ends this wait.
		yield return new WaitUntil(() => {
			return !m_FirstFlowHandTip.active;
		});
		ProcressBar.LightEnable(true);
		LeanTween.scale(CupidRoleEntity.gameObject, Vector3.one * 0.2f, 0.75f);
		LeanTween.rotateLocal(CupidRoleEntity.gameObject, new Vector3(8, 30, 0), 0.75f);
		LeanTween.value(CupidRoleEntity.gameObject,
						new Vector2(0.9f, 0.02f),
						new Vector2(0.9f, 0.7f),
						0.75f).setOnUpdateVector2((Vector2 v2) =>
						                          {
							SetCupidPosition(v2);
						}).setOnComplete(() =>
						                 {
							cupidCanPlayPos = true;
						});
	}

	/// <summary>
	/// Drives the second task around observer 0, which must exist. After the countdown, the tips
	/// follow that observer's idle and warning callbacks. At its first warning, its watch time
	/// becomes 5 s under god flags. When it starts observing, a dialog opens while input, the
	/// observer and the bar are paused. Afterwards everything is restored, and 3 s later the
	/// observer resumes and the cupid flies into place.
	/// </summary>
	private IEnumerator ShowSecondFlow()
	{
		cupidCanPlayPos = false;
		mIsSecondFlow = true;
		SetCupidPosition(new Vector2(0.9f, 0.02f));
		CupidRoleEntity.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		CupidRoleEntity.transform.localEulerAngles = Vector3.zero;
		CupidRoleEntity.transform.LookAt(m_CupidCamera.transform);
		m_CupidRole.Animation.animator.Play("fly_pose05");
		CupidRoleEntity.gameObject.SetActive(true);

		DateGameStartCountDown tStart = CocoLoad.Instantiate<DateGameStartCountDown>("DateGameStartCountDown", m_ResultPopup);
		yield return tStart.Anim();
		OnSceneDown.AddListener(SceneDown);
		OnSceneUp.AddListener(SceneUp);
		ObserversServer.StartShow();
		ProcressBar.StopMoveBar();

		GameObject tTip = mHoldTip;
		// While observer 0 is not watching, the hold (tap) tip shows only while the finger is up.
		ObserversServer.GetObservers()[0].OnIdle = () =>
		{
			if (_DateGameSceneEnd)
			{
				return;
			}
			m_SecondFlowObserversIsWatch = false;
			if (m_SecondFlowFingerIsDown)
			{
				SecondFlowLiftFingerTip(false);
				SecondFlowWaitIdleFingerTip(false);
				SecondFlowTapFingerTip(false);
			}
			else
			{
				SecondFlowLiftFingerTip(false);
				SecondFlowWaitIdleFingerTip(false);
				SecondFlowTapFingerTip(true);
			}
		};
		// While observer 0 is watching, a held finger gets the lift tip and a free finger gets the
		// don't-touch tip.
		ObserversServer.GetObservers()[0].OnWarning = () =>
		{
			if (_DateGameSceneEnd)
			{
				return;
			}
			SecondFlowTapFingerTip(false);
			m_SecondFlowObserversIsWatch = true;
			if (m_SecondFlowFingerIsDown)
			{
				SecondFlowLiftFingerTip(true);
			}
			else
			{
				SecondFlowWaitIdleFingerTip(true);
			}
		};
		// This dialog closes by itself after 3 s and cannot be closed by clicking the mask.
		CocoStoryDialogDataModel tPlayer = CocoStoryDialogDB.IntroDJData("txt_tutorial_date1_03_cupid",
		                                                                 new string[]{GameLocalization.Get("txt_tutorial_date1_03_cupid")});
		tPlayer.itemRootPosition = m_CupidCamera.WorldToScreenPoint(m_CupidRole.transform.position + new Vector3(-0.01f, -0.06f, 0));
		tPlayer.autoClose = true;
		tPlayer.autoCloseTime = 3;
		tPlayer.tipEnable = false;
		tPlayer.canClickMaskClose = false;


		yield return new WaitUntil(() => 
		{
			return ObserversServer.GetObservers()[0].State == DateGameObserverState.Warning; });
		// The original watch time is saved here and restored after the dialog.
		float tObserverTime = ObserversServer.GetObservers()[0].Level.observerTime;
		ObserversServer.GetObservers()[0].Level.observerTime = 5f;
		DateGameWatchBeamManager.isSceondFlowGod = true;
		DateGameObserversServer.isGodTime = true;
		yield return new WaitUntil(
			() => {
			return ObserversServer.GetObservers()[0].State == DateGameObserverState.Observe;
		});
		SecondFlowLiftFingerTip(false);
		SecondFlowWaitIdleFingerTip(false);
		SecondFlowTapFingerTip(false);
		// While this flag is set, all three tip setters ignore calls. The dialog's close callback
		// clears it.
		mSecondDialogOpening = true;
		StartCoroutine(CocoStoryDialogManager.Instance.ShowDateDialog(tPlayer, new Vector3(0, 200), null, () =>
		                                                              {
			mSecondDialogOpening = false;
		}));
		
		// Input is removed during the dialog, so presses cannot start or stop flirting until it
		// closes plus one second.
		OnSceneDown.RemoveListener(SceneDown);
		OnSceneUp.RemoveListener(SceneUp);
		ObserversServer.GetObservers()[0].Pause = true;
		ProcressBar.PauseMoveBar(true);
		yield return new WaitUntil(() => {
			return !mSecondDialogOpening;
		});
		yield return new WaitForSeconds(1);
		OnSceneDown.AddListener(SceneDown);
		OnSceneUp.AddListener(SceneUp);
		SecondFlowWaitIdleFingerTip(true);
		DateGameWatchBeamItem.FlowSceondBeamCanNext = true;
		ObserversServer.CheckCatchKiss();
		DateGameObserversServer.isGodTime = false;
		ProcressBar.PauseMoveBar(false);
		ObserversServer.GetObservers()[0].Level.observerTime = tObserverTime;
		DateGameWatchBeamManager.isSceondFlowGod = false;
		yield return new WaitForSeconds(3);
		if (!_DateGameSceneEnd)
		{
			// Re-allows the tap tip, which a press during the flow may have disabled.
			_canShowSecondTapTip = true;
			ObserversServer.GetObservers()[0].Pause = false;
			yield return new WaitForEndOfFrame();
			LeanTween.scale(CupidRoleEntity.gameObject, Vector3.one * 0.2f, 0.5f);
			LeanTween.rotateLocal(CupidRoleEntity.gameObject, new Vector3(8, 30, 0), 0.5f);
			LeanTween.value(CupidRoleEntity.gameObject,
			                new Vector2(0.9f, 0.02f),
			                new Vector2(0.9f, 0.7f),
			                0.5f).setOnUpdateVector2((Vector2 v2) =>
			                                         {
				SetCupidPosition(v2);
			}).setOnComplete(() =>
			                 {
				cupidCanPlayPos = true;
			});
		}

		// Hides all three tips once the round ends, whichever way it ended.
		yield return new WaitUntil(() => _DateGameSceneEnd);
		mLiftFingerTip.gameObject.SetActive(false);
		mDontTouchTip.gameObject.SetActive(false);
		mHoldTip.gameObject.SetActive(false);
	}

	/// <summary>
	/// A press while watched swaps the don't-touch tip for the lift tip. A press while not watched
	/// hides the tap tip and blocks it until the flow re-allows it after the dialog.
	/// </summary>
	private void OnSecondFlowSceneDown()
	{
		if(!mIsSecondFlow)
		{
			return;
		}
		
		if(_DateGameSceneEnd)
		{
			return;
		}
		m_SecondFlowFingerIsDown = true;
		if(m_SecondFlowObserversIsWatch)
		{
			SecondFlowWaitIdleFingerTip(false);
			SecondFlowLiftFingerTip(true);
		}
		else
		{
			SecondFlowTapFingerTip(false);
			_canShowSecondTapTip = false;
		}
	}

	/// <summary>
	/// A release while watched swaps the lift tip back for the don't-touch tip. Otherwise it asks
	/// for the tap tip, which _canShowSecondTapTip may still block.
	/// </summary>
	private void OnSecondFlowSceneUp()
	{
		if(!mIsSecondFlow)
		{
			return;
		}
		
		if(_DateGameSceneEnd)
		{
			return;
		}
		m_SecondFlowFingerIsDown = false;
		if(m_SecondFlowObserversIsWatch)
		{
			SecondFlowLiftFingerTip(false);
			SecondFlowWaitIdleFingerTip(true);
		}
		else
		{
			SecondFlowTapFingerTip(true);
		}
	}

	private void SecondFlowLiftFingerTip(bool pShow)
	{
		if (mSecondDialogOpening)
		{
			return;
		}
		if (_SecondFlowLiftFingerTipState == pShow)//赋值相同，拒绝赋值
		{
			return;
		}
		_SecondFlowLiftFingerTipState = pShow;
		mLiftFingerTip.gameObject.SetActive(pShow);
	}

	private bool _canShowSecondTapTip = true;
	private bool _SecondFlowTapFingerTip = true;
	/// <summary>
	/// A blocked show turns into a hide. For example, with the cache false and the tip blocked, a
	/// show request keeps the cache false and deactivates the hold tip.
	/// </summary>
	private void SecondFlowTapFingerTip(bool pShow)
	{
		if (mSecondDialogOpening)
		{
			return;
		}
		if (_SecondFlowTapFingerTip == pShow)//赋值相同，拒绝赋值
		{
			return;
		}
		if (!_canShowSecondTapTip)
		{
			pShow = false;
		}
		_SecondFlowTapFingerTip = pShow;
		mHoldTip.gameObject.SetActive(pShow);
	}

	private void SecondFlowWaitIdleFingerTip(bool pShow)
	{
		if (mSecondDialogOpening)
		{
			return;
		}
		if (_SecondFlowWaitIdleFingerTip == pShow)//赋值相同，拒绝赋值
		{
			return;
		}
		_SecondFlowWaitIdleFingerTip = pShow;
		mDontTouchTip.gameObject.SetActive(pShow);
	}

	/// <summary>
	/// Shows the time bar at the centre with a modal dialog that needs a click. After it closes,
	/// the bar moves to the top left. Input, observers and the timer then start without the
	/// countdown, and the cupid flies to its figure-eight spot.
	/// </summary>
	private IEnumerator ShowThirdFlow()
	{
		cupidCanPlayPos = false;
		isInThirdFlow = true;
		SetCupidPosition(new Vector2(0.9f, 0.02f));
		CupidRoleEntity.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		CupidRoleEntity.transform.localEulerAngles = Vector3.zero;
		CupidRoleEntity.transform.LookAt(m_CupidCamera.transform);
		CupidRoleEntity.Animation.animator.Play("fly_pose02");
		CupidRoleEntity.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		
		TimeBar.MoveToCentet(false);
		
		CocoStoryDialogDataModel tPlayer = CocoStoryDialogDB.IntroDJData("txt_tutorial_date2_1_cupid",
		                                                                 new string[]{GameLocalization.Get("txt_tutorial_date2_1_cupid")});
		tPlayer.itemRootPosition = m_CupidCamera.WorldToScreenPoint(m_CupidRole.transform.position + new Vector3(0.1f, -0.11f, 0));
		tPlayer.autoClose = false;
		tPlayer.canClickDialogClose = true;
		tPlayer.hasMask = true;
		tPlayer.tipEnable = false;
		bool tDiagloClose = false;
		StartCoroutine(CocoStoryDialogManager.Instance.ShowDateDialog(tPlayer, new Vector3(156, 350), null, () =>
		                                                              {
			tDiagloClose = true;
		}));
		yield return new WaitUntil(() => {return tDiagloClose;});
		bool tMoveToLeftEnd = false;
		TimeBar.MoveToTopLeft(() =>
		                      {
			tMoveToLeftEnd = true;
		});
		yield return new WaitUntil(() => {return tMoveToLeftEnd;});
		
		OnSceneDown.AddListener(SceneDown);
		OnSceneUp.AddListener(SceneUp);
		ObserversServer.StartShow();
		TimeBar.StartCountDown();
		ProcressBar.StopMoveBar();
		
		LeanTween.scale(CupidRoleEntity.gameObject, Vector3.one * 0.2f, 0.5f);
		LeanTween.rotateLocal(CupidRoleEntity.gameObject, new Vector3(8, 30, 0), 0.5f);            
		LeanTween.value(CupidRoleEntity.gameObject,
		                new Vector2(0.9f, 0.02f),
		                new Vector2(0.9f, 0.7f),
		                0.5f).setOnUpdateVector2((Vector2 v2) =>
		                                         {
			SetCupidPosition(v2);
		}).setOnComplete(() =>
		                 {
			cupidCanPlayPos = true;
		});
	}

	/// <summary>
	/// Only places the cupid and shows a dialog. PlayStart opens the power popup right after
	/// starting this, and the popup's close handler uses isInFourthFlow to add the mask and fly the
	/// cupid.
	/// </summary>
	private IEnumerator ShowFourthFlow()
	{
		cupidCanPlayPos = false;
		isInFourthFlow = true;
		SetCupidPosition(new Vector2(0.9f, 0.02f));
		CupidRoleEntity.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		CupidRoleEntity.transform.localEulerAngles = Vector3.zero;
		CupidRoleEntity.transform.LookAt(m_CupidCamera.transform);
		CupidRoleEntity.Animation.animator.Play("fly_pose02");
		CocoStoryDialogDataModel tPlayer = CocoStoryDialogDB.IntroDJData("txt_tutorial_date3_1_cupid",
		                                                                 new string[]{GameLocalization.Get("txt_tutorial_date3_1_cupid")});
		tPlayer.itemRootPosition = m_CupidCamera.WorldToScreenPoint(m_CupidRole.transform.position + new Vector3(0.15f, -0.15f, 0));
		tPlayer.autoClose = false;
		tPlayer.canClickDialogClose = true;
		tPlayer.hasMask = false;
		tPlayer.tipEnable = false;
		
		
		CupidRoleEntity.gameObject.SetActive(true);
		yield return StartCoroutine(CocoStoryDialogManager.Instance.ShowDateDialog(tPlayer, new Vector3(200, 400), null, null));
		
	}
	#endregion
	#region cupid动作
	private bool _cupidCanPlayPos;
	/// <summary>
	/// Setting true starts the figure-eight tween, and setting false cancels it. CupidPlayPose also
	/// plays random poses only while this is true.
	/// </summary>
	protected bool cupidCanPlayPos
	{
		get { return _cupidCanPlayPos; }
		set
		{
			_cupidCanPlayPos = value;
			if (_cupidCanPlayPos)
			{
				PlayCircleMove();
			}
			else
			{
				StopCircleMove();
			}
		}
	}

	private DateGameCupidIdleAnim _CupidIeAnim;
	private Coroutine _CupidIdleCoroutine;

	/// <summary>
	/// The idle behaviour may be absent from the cupid's animator; then no random poses are
	/// triggered.
	/// </summary>
	private void CupidIdleAnimEndAction()
	{
		_CupidIeAnim = m_CupidRole.Animation.animator.GetBehaviour<DateGameCupidIdleAnim>();

		if (_CupidIeAnim != null)
		{
			_CupidIeAnim.OnIdleExit += OnIdleExit;
		}
	}

	private int _IdleTimes;
	/// <summary>
	/// Counts idle loops that exit past 80% of their progress. Exits 1 to 3 only count, and the 4th
	/// resets the count and plays a random pose.
	/// </summary>
	private void OnIdleExit(float pProgress)
	{
		if (pProgress > 0.8f)
		{
			_IdleTimes++;
			if (_IdleTimes > 3)
			{
				_IdleTimes = 0;
				CupidPlayPose();
			}
		}
	}

	private void CupidPlayPose()
	{
		if (!cupidCanPlayPos)
		{
			return;
		}
		string tPose = DateGameToolKit.GetCupidRandomIdleAnim();
		if (tPose != null)
		{
			CupidRoleEntity.Animation.animator.Play(tPose, 0, 0);
		}
	}

	private GameObject _8Move { get; set; }
	/// <summary>
	/// Traces a figure-eight around viewport (0.9, 0.7) once every 5 s, repeating. For 0 to 360 the
	/// cupid circles the left centre (0.892, 0.7) with radius 0.008, starting at (0.9, 0.7). For
	/// 360 to 720 the angle -val-180 runs from -540 to -900, which are both 180 degrees. That puts
	/// the start and end on the right circle's left point, (0.9, 0.7) again, and the negative angle
	/// runs that circle in the opposite direction.
	/// </summary>
	private void PlayCircleMove()
	{
		if (_8Move == null)
		{
			_8Move = new GameObject("_8Move");
		}
		Vector2 tCenter = new Vector2(0.9f, 0.7f);
		float tHalf = 0.008f;
		Vector2 tCenterLeft = tCenter;
		tCenterLeft.x -= tHalf;
		Vector2 tCenterRight = tCenter;
		tCenterRight.x += tHalf;
		
		LeanTween.value(_8Move, 0, 720, 5).setRepeat(int.MaxValue).setOnUpdate((float val, object ob) =>
		                                                            {
			if (val < 360)
			{
				Vector2 tPosition = GetCirclePosition(tCenterLeft, tHalf, val);
				SetCupidPosition(tPosition);
			}
			else
			{
				val = -val;
				val -= 180;
				Vector2 tPosition = GetCirclePosition(tCenterRight, tHalf, val);
				SetCupidPosition(tPosition);
			}
		});
	}

	/// <summary>
	/// Does nothing if the figure-eight never started.
	/// </summary>
	private void StopCircleMove()
	{
		if (_8Move == null)
		{
			return;
		}
		LeanTween.cancel(_8Move);
	}
	
	/// <summary>
	/// Angles are in degrees. Angle 0 gives the point pHalf to the right of the centre.
	/// </summary>
	private Vector2 GetCirclePosition(Vector2 pCenter, float pHalf, float pAngle)
	{
		return new Vector2()
		{
			x = pCenter.x + pHalf * Mathf.Cos(pAngle * Mathf.PI / 180),
				y = pCenter.y + pHalf * Mathf.Sin(pAngle * Mathf.PI / 180) 
		};
	}
	#endregion

	#region 丘比特动画
	/// <summary>
	/// The origin is the figure-eight centre, where the guided flows also end their fly-in. The
	/// target is overwritten from the result popup's cupid anchor before each CupidFly.
	/// </summary>
	private Vector2 _OriginCupidViewPosition = new Vector2(0.9f, 0.7f);
	private Vector2 _TargetCupidViewPosition = new Vector2(0.5f, 0.5f);

	/// <summary>
	/// Start scale and angle are set in initCharacter, and end scale and angle are reached by
	/// CupidFly.
	/// </summary>
	private Vector3 _CupidStartScale = new Vector3(0.2f, 0.2f, 0.2f);
	private Vector3 _CupidEndScale = new Vector3(0.3f, 0.3f, 0.3f);
	protected Vector3 _CupidStartAngle = new Vector3(8, 30, 0);
	private Vector3 _CupidEndAngle = new Vector3(-8, -22, 0);
	#endregion

	/// <summary>
	/// Leaving before the round ends counts as a failed mission. After the end, the back button is
	/// ignored here.
	/// </summary>
	protected override void OnBackButtonClick ()
	{
		if(!_DateGameSceneEnd)
		{
			MissionFailed();
			base.OnBackButtonClick ();
		}
	}
}
