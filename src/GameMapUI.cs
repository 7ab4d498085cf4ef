/*
 * Runs the map screen's UI. Mission balloons spawn into empty anchor slots on a timer, and
 * clicking one creates a mission, refreshes its button and adds experience. Update drives three
 * things: the spawn timer, an idle timer that shows a hand hint after 3 seconds, and a
 * once-per-second tick of MissionController. TweenDu slides the outfit ("DU") panel and moves the
 * 3D camera. StartPlayExpProgress or StartShowTimeBounsBox fills the bar, opens a gift box and
 * shows the reached panel; its OK button runs TweenDuEnd, which moves the rewards into the outfit
 * grid, syncs StateModel and then chains to the rate-us popup, a time bonus or
 * m_playCupidLevelAction. These sequences share m_levelUpData, m_cupidDuItemList, the static
 * isProgress/isTimeBouns flags and CocoMainController.Instance.TouchEnable, which they switch off
 * while animating.
 */
using UnityEngine;
using System.Collections;
using System;
using Game;
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine.UI;
using TabTale;
using System.Linq;
using UnityEngine.EventSystems;
using ZenmeNia.Localization;

/// <summary>
/// TweenDuEnd calls this once; a true result takes the short path that closes the reached panel
/// without moving reward items into the outfit grid.
/// </summary>
public delegate bool CheckCupidDuAction();
/// <summary>
/// Most animated sequences here set TouchEnable to false at their start and back to true at their
/// end, so a sequence that is cut short leaves map input disabled.
/// </summary>
public class GameMapUI : GameView {

	[SerializeField]
	private GameMapProgress m_progress;
	/// <summary>
	/// Slot i mirrors entry i of MissionController.GetMissionDatas(); buttons past the end of that
	/// list are refreshed with null.
	/// </summary>
	[SerializeField]
	private GameMapMissionButton[] m_missionButtons;
	/// <summary>
	/// A slot counts as free while it has no children; balloons are created as its children.
	/// </summary>
	[SerializeField]
	private Transform     [] m_balloonParents;
	[SerializeField]
	private Transform           m_cupidTweenTransform;
	[SerializeField]
	private Transform           m_duItemParent;
	[SerializeField]
	private RectTransform       m_duScrollView;
	[SerializeField]
	private RectTransform       m_canvasRect;
	/// <summary>
	/// Chosen against m_missionPopup1 by the canvas aspect ratio in the MissionPopup property.
	/// </summary>
	[SerializeField]
	private MissionPopup        m_missionPopup;
    [SerializeField]
    private MissionPopup        m_missionPopup1;
	[SerializeField]
	private CupidLevelPanel     m_cupidLevelPanel;
	[SerializeField]
	private GameObject          m_levelReached;
	[SerializeField]
	private GameObject          m_levelReachedParent;
	[SerializeField]
	private GameObject          m_levelReachedHideParent;
	[SerializeField]
	private GameObject          m_levelReachedGridParent;
    /// <summary>
    /// The three reached grids hold two, three and four gift slots, picked in StartPlayExpProgress
    /// by m_giftCount 2, 3 and 4.
    /// </summary>
    [SerializeField]
    private GameObject          m_levelReachedGrid;
    [SerializeField]
	private GameObject          m_levelReachedGrid1;
	[SerializeField]
	private GameObject          m_levelReachedGrid2;
	[SerializeField]
	private GameObject          m_levelReachedBg;
	[SerializeField]
	private GameObject          m_levelReachedOkBtn;
	[SerializeField]
	private GameObject          m_levelReachedParticle;
	[SerializeField]
	private Text                m_reachedText;
	[SerializeField]
	private GameObject          m_node;
	[SerializeField]
	private GameObject          m_mask;
	/// <summary>
	/// Its RectTransform anchors set the usable width that TweenDu uses to size the outfit scroll
	/// view.
	/// </summary>
	[SerializeField]
	private Transform           m_iphoneAdapter;
	[SerializeField]
	private Transform           m_baseParent;
	[SerializeField]
	private Transform           m_topParent;
	[SerializeField]
	private GameObject          m_centerNode;
	[SerializeField]
	private GameObject          m_topRightNode;
	[SerializeField]
	private GameObject          m_missonSidebarObj;
	/// <summary>
	/// InitUI parks this at x=230 when the time bar is already full; StartShowTimeBounsBox slides
	/// it to x=-70.9.
	/// </summary>
	[SerializeField]
	private GameMapGiftProgress m_giftProgress;
	/// <summary>
	/// Each object gets PlayTween(!show), so these hide while the outfit panel is shown and return
	/// when it hides.
	/// </summary>
	[SerializeField]
	private GameUITween[]       m_tweenDUShowHideObj;
	[SerializeField]
	private GameObject          m_cupidDuMask;
	[SerializeField]
	private Camera              m_3dCamera;
	[SerializeField]
	private Image               m_gift;
	[SerializeField]
	private GameObject          m_levelBox;
	[SerializeField]
	private GameObject          m_levelParticle;
	[SerializeField]
	private GameObject          m_giftBox;
	[SerializeField]
	private Image m_giftBoxSpr;
	[SerializeField]
	private GameObject          m_giftParticle;
	[SerializeField]
	private GameObject          m_missionsBg;
	[SerializeField]
	private GameObject          m_closeBottomButton;
	[SerializeField]
	private Transform           m_missionParent;
	[SerializeField]
	private GameObject          m_gameCenter;
	[SerializeField]
	private GameObject          m_newCupidFlag;
	[SerializeField]
	private GameObject          m_DUCloseBtn;


	/// <summary>
	/// Signature matches the owner's cupid-positioning callback; nothing in this class invokes it.
	/// </summary>
	public Action<Transform, Vector3, bool, bool> m_setCuipdPosition;
	/// <summary>
	/// Invoked when the level panel closes and when the mission already shown is clicked again with
	/// its popup open.
	/// </summary>
	public Action               m_resetCuipdPosition;
	/// <summary>
	/// Receives the new show state on every TweenDu call that gets past the early return.
	/// </summary>
	public Action<bool>         m_switchCupidAnim;
	/// <summary>
	/// Runs at the end of TweenDuEnd, or after the rate-us popup closes, when no time bonus is due.
	/// </summary>
	public Func<bool>           m_playCupidLevelAction;


	/// <summary>
	/// Recomputed every frame from GetMissionCreateTime; m_deltaTime accumulates against it and is
	/// zeroed only when a balloon spawns.
	/// </summary>
	private float   m_waitTime;
	private float   m_deltaTime;
	/// <summary>
	/// Target state of the outfit panel, set as soon as TweenDu runs; TweenDuIsShow takes the final
	/// state only when the move tween completes.
	/// </summary>
	public  bool    m_cupidTweenShow   = false;
	public  bool    m_playProgress     = false;

	/// <summary>
	/// Called with (true, cupid node, scale 6) when the popup opens for a mission and (false, null,
	/// zero) when it hides.
	/// </summary>
	public  Action<bool, Transform, Vector3> MissionPopupShowHide;

	/// <summary>
	/// Stored by StartPlayExpProgress and handed to TweenDuEnd when the reached panel's OK button
	/// is pressed.
	/// </summary>
	private CheckCupidDuAction action1;

	/// <summary>
	/// Items of whichever reached grid is in use, including inactive ones.
	/// </summary>
	private List<GameCupidDuItem> m_levelUPGridItem;

	/// <summary>
	/// Items currently in the outfit grid: rebuilt by InitCupidDu, extended by TweenDuEnd, searched
	/// by GetGiftCupidDuItem.
	/// </summary>
	private List<GameCupidDuItem> m_ButtonList = new List<GameCupidDuItem>();
    /// <summary>
    /// Reward items shown on the reached panel for the sequence in progress; cleared when a new
    /// sequence starts and after TweenDuEnd moves them.
    /// </summary>
    private List<GameCupidDuItem> m_cupidDuItemList = new List<GameCupidDuItem>();

	public bool			TweenDuIsShow		= false;

    private float m_value = 0;
    /// <summary>
    /// Mission ID whose popup was opened last; a click on the same ID is treated as a re-click.
    /// </summary>
    private int m_preID = -1;
    /// <summary>
    /// While true the idle hand hint is not shown again; animated sequences set it on entry and
    /// clear it on exit.
    /// </summary>
    private bool m_needShowHand = false;
    /// <summary>
    /// Seconds without a UI selection; Update shows the hand hint once this reaches 3.
    /// </summary>
    private float m_recordTime = 0;
	/// <summary>
	/// True during a level-up sequence and isTimeBouns during a time-bonus one. Either blocks the
	/// hand hint, and TweenDuEnd uses isProgress to decide which gift IDs to grant.
	/// </summary>
	public static bool isProgress = false;
	public static bool	isTimeBouns	= false;

	private int m_curBalloonCount = 0;	//同屏幕出现的气球数量

	/// <summary>
	/// Time.time of the last MissionController tick, so Update ticks it once per second.
	/// </summary>
	private float m_time = 0f;

	/// <summary>
	/// The Unix epoch, converted to local time, so subtracting it from the current local time gives
	/// seconds since the epoch, the unit stored in CupidRVGiftOpenTime.
	/// </summary>
	public static DateTime GreenwichTime = new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime();

	/// <summary>
	/// Spawning gate: SceneLoaded opens it and CleanUI closes it; Update creates balloons only
	/// while it is true.
	/// </summary>
	private bool m_couldCreateBalloon = false;

	[Inject]
	public CocoUIButtonClickSignal ButtonClickSignal{ get; set; }
	[Inject]
	public GameRecordStateModel StateModel { get; set; }
	[Inject]
	public GameGlobalData gameGlobalData { get; set; }
	[Inject]
	public CupidLevelUpAnimEndSignal cupidLevelUpAnimEndSignal { get; set; }
	[Inject]
	public CupidMapDuTweenEnd cupidMapDuTweenEndSignal { get; set; }
    [Inject]
    public CocoPopupClosedSignal popupCloseSignal{ get; set; }
	[Inject]
    public UpdateRvStatusSignal updateRvStatusSignal { get; set; }
	[Inject]
	public CocoStoreUpdateStateSignal StoreUpdateStateSignal { get; set; }

    /// <summary>
    /// Set when TweenDuEnd opens the rate-us popup and cleared by PopupClose when that popup
    /// closes.
    /// </summary>
    bool RateUsShowing = false;

	/// <summary>
	/// RemoveListeners detaches exactly these handlers; UpdateRVState serves both the RV status
	/// signal and the store update signal.
	/// </summary>
	protected override void AddListeners()
	{
		base.AddListeners();
        ButtonClickSignal.AddListener(OnButtonClickSignal);
        popupCloseSignal.AddListener(PopupClose);
		rvReleasedSignal.AddListener(PlayRvEnd);
		updateRvStatusSignal.AddListener(UpdateRVState);
		StoreUpdateStateSignal.AddListener (UpdateRVState);
	}

	protected override void RemoveListeners()
	{
		base.RemoveListeners();
        ButtonClickSignal.RemoveListener(OnButtonClickSignal);
        popupCloseSignal.RemoveListener(PopupClose);
		rvReleasedSignal.RemoveListener(PlayRvEnd);
		updateRvStatusSignal.RemoveListener(UpdateRVState);
		StoreUpdateStateSignal.RemoveListener (UpdateRVState);
	}

	/// <summary>
	/// Called after a balloon is clicked, freeing room under the cap of three balloons plus
	/// missions.
	/// </summary>
	private void UpdateBallonCount()
	{
		m_curBalloonCount--;
		Debug.LogError ("m_curBalloonCount:" + m_curBalloonCount);
		Debug.LogError ("GetMissionCount:" + Singleton<MissionController>.GetInstance ().GetMissionCount ());
	}

    /// <summary>
    /// Picked from the canvas aspect ratio on every access. For example, 1920x1080 gives 1.78,
    /// which is at least 1.75 and selects m_missionPopup1, while 1024x768 gives 1.33 and selects
    /// m_missionPopup.
    /// </summary>
    MissionPopup MissionPopup
	{
		get
		{
			float width = m_canvasRect.GetWidth();
			float height = m_canvasRect.GetHeight();
			float preDevice = width/height;
            return (preDevice >= 1.75f)   ? m_missionPopup1 : m_missionPopup;
		}
	}

	public void CleanUI()
	{
		m_couldCreateBalloon = false;
	}

	public void SceneLoaded()
	{
		m_couldCreateBalloon = true;
	}

	/// <summary>
	/// Registers this instance's handlers in static hooks on MissionController and
	/// GameMapMissionButton, so the most recent InitUI call receives their callbacks.
	/// </summary>
	public void InitUI()
	{ 
        MissionController.OnFreshMissionButton = FreshMissionButton;
        GameMapMissionButton.OnClickAction     = OnMissionButtonClick;

		m_deltaTime = 0;
        if (MissionPopup != null)
        {
            if (GameGlobalData.IsIphoneX())
            {
                // This offset is applied to m_missionPopup1 even when the aspect ratio selects the
                // other popup.
                m_missionPopup1.transform.localPosition += new Vector3(0, -30, 0);
            }
            MissionPopup.gameObject.SetActive(false);
            MissionPopup.HideAction = MissionPopupHideAction;
            // Resets the mission buttons, hand hint and owner callback as if the popup had just
            // closed, so MissionPopupShowHide must be assigned before InitUI.
            MissionPopupHideAction();
        }

        if (m_levelReached != null)
        {
            m_levelReached.SetActive(false);
        }

        // A full time bar at startup moves the gift progress to its parked position.
        if (StateModel.CurTimeCount >= StateModel.MaxTimeCount && m_giftProgress != null)
        {
            m_giftProgress.transform.localPosition = new Vector3(230, m_giftProgress.transform.localPosition.y, 0);
        }

        FreshAllMission();
		// With m_cupidTweenShow still false this returns immediately; if the panel was showing, it
		// snaps hidden without a tween.
		TweenDu(false, false);
		ShowGameCenter(false);

		if(m_giftProgress != null)
		{
			m_giftProgress.Fresh();
		}

		// Gold gift icon when the current level's gift is gold, red otherwise.
		string icon = Singleton<CupidLevelControl>.GetInstance ().IsGoldGift (StateModel.CupidLevel) ? "Gift_01" : "gift_red";

		if (m_gift != null) {
			m_gift.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite> (icon);
		}

		m_levelReachedGrid.gameObject.SetActive (false);
		m_levelReachedGrid1.gameObject.SetActive (false);
		m_levelReachedGrid2.gameObject.SetActive (false);
		m_levelReachedParticle.SetActive (false);
		m_levelParticle.SetActive (false);
		m_giftParticle.SetActive (false);

		// With no missions the background sits off to the side at x=-150;
		// OnMissionButtonClickAction slides it to 47.6 once a mission exists.
		if (Singleton<MissionController>.GetInstance ().GetMissionCount () == 0) {
			m_missionsBg.transform.localPosition = new Vector3 (-150f, 21.2f, 0);
		} else {
			m_missionsBg.transform.localPosition = new Vector3 (47.6f, 21.2f, 0);
		}
		ShowCupidNewFlag ();
        // Clears the static hand-tip flag on GameMapMissionLetterButton for the new screen.
        GameMapMissionLetterButton.m_showHandTips = false;
	}

	/// <summary>
	/// MissionController calls this through its static hook. It shrinks the matching mission's
	/// button to zero over 0.5 s, then hides it and restores its scale, with touch disabled during
	/// the shrink.
	/// </summary>
	void FreshMissionButton(int id)
	{
		CocoMainController.Instance.TouchEnable = false;
		for (int i = 0; i < m_missionButtons.Length; i++) {
			if (m_missionButtons [i].MissionID == id) {
				// The callback reads the loop variable i after the loop has ended; the break right
				// after starting the tween leaves i at the matched index.
				LeanTween.scale (m_missionButtons [i].gameObject, Vector3.zero, 0.5f).setOnComplete(() => {
					m_missionButtons [i].gameObject.SetActive(false);
					m_missionButtons [i].gameObject.transform.localScale = Vector3.one;
					CocoMainController.Instance.TouchEnable = true;
				});
				break;
			}
		}

	}

	public void SetBaseTopActiveInfo(bool baseActive,bool topActive)
	{
		if (m_baseParent!=null) {
			m_baseParent.gameObject.SetActive (baseActive);
		}
		if (m_topParent!=null) {
			m_topParent.gameObject.SetActive (topActive);
		}
	}

    /// <summary>
    /// Assigned as the popup's HideAction. It tells the owner the popup is gone, resets the idle
    /// hint and switches every mission button off.
    /// </summary>
    private void MissionPopupHideAction()
    {
        MissionPopupShowHide(false, null, Vector3.zero);
        ResetRecordTime();

        for (int i = 0; i < m_missionButtons.Length; i++) {
            m_missionButtons [i].Switch(false);
        }
    }

	public void InitLevelUpUI()
	{
		if(m_cupidLevelPanel != null)
		{
			m_cupidLevelPanel.gameObject.SetActive(true);
			m_cupidLevelPanel.Show();
		}
	}

    /// <summary>
    /// Set by ShowReached and cleared when the reached OK button is handled.
    /// </summary>
    public bool showReachedEnable { get; set; }
	/// <summary>
	/// Does nothing unless both StateModel and m_levelReached exist.
	/// </summary>
	public void ShowReached()
	{
        if (StateModel != null && m_levelReached != null)
        {
            showReachedEnable = true;
            if (m_mask != null)
            {
                m_mask.gameObject.SetActive(true);
            }
            m_levelReachedHideParent.transform.localScale = Vector3.one;
            // The panel starts at scale 0.005 and the tween below pops it to full size over 0.5 s,
            // while the hide parent is restored to full scale so TweenDuEnd can shrink it later.
            m_levelReachedParent.transform.localScale = Vector3.one * 0.005f;
            m_levelReached.SetActive(true);
            // The panel's z of -220 is paired with the adapter's z of +220; TweenDuEnd sets both
            // back to zero.
            m_levelReached.transform.localPosition = new Vector3(0, 0, -220);
			SetIphoneAdapterPosition (new Vector3 (0, 0, 220));
            LeanTween.scale(m_levelReachedParent, Vector3.one, 0.5f);
        }
	}

	/// <summary>
	/// Only the z of the given position survives, because zeroing offsetMax and offsetMin refits
	/// the stretched rect to its anchors in x and y.
	/// </summary>
	private void SetIphoneAdapterPosition(Vector3 position)
	{
		m_iphoneAdapter.transform.localPosition = position;

		RectTransform parentRT = m_iphoneAdapter.GetComponent<RectTransform>();

		if (parentRT!=null) {
			parentRT.offsetMax = Vector2.zero;
			parentRT.offsetMin = Vector2.zero;
		}
	}

	/// <summary>
	/// The game-center button can show only once the second task is complete; before that it is
	/// hidden whatever the argument.
	/// </summary>
	private void ShowGameCenter(bool active)
	{
		if (StateModel.IsSecondTaskComplete) {
			m_gameCenter.SetActive (active);
		} else {
			m_gameCenter.SetActive (false);
		}
	}

	/// <summary>
	/// Shows or hides the outfit panel. When playTween is true, touch is re-enabled and
	/// TweenDuIsShow settles only after the 0.5 s move completes.
	/// </summary>
	public void TweenDu(bool show, bool playTween = true)
	{
		// Hiding an already hidden panel is a no-op, but showing an already shown panel runs the
		// full routine again.
		if (!show && (show == m_cupidTweenShow)) {
			return;
		}
		// Set true even when hiding, so TweenDuIsShow stays true until the hide tween ends;
		// TweenDuEnd waits on this.
		TweenDuIsShow = true;
		//播放动画时不允许点击地图
		CocoMainController.Instance.TouchEnable = false;

		//隐藏或者显示
		if(m_tweenDUShowHideObj != null)
		{
			for(int i = 0; i < m_tweenDUShowHideObj.Length; i++)
			{
				// Inverted flag: these objects play their hide tween when the panel is being
				// shown.
				m_tweenDUShowHideObj[i].PlayTween(!show, playTween);
			}
		}
		ShowGameCenter(show);

		//遮罩
		if(m_cupidDuMask != null)
		{
			m_cupidDuMask.SetActive(show);
		}

		//设置摄像机位置
		Vector3 camPosition = show ? new Vector3(0, 0.24f, 0.77f) : new Vector3(0, 0.271f, 1.15f);
		if(m_3dCamera != null)
		{
			LeanTween.moveLocal(m_3dCamera.gameObject, camPosition, 0.5f);
		}

		m_cupidTweenShow = show;
		if(m_switchCupidAnim != null)
		{
			m_switchCupidAnim(show);
		}
		// The scroll view width becomes the canvas width times the adapter's anchor span minus
		// half a cell. For example, 1334 × (0.95 − 0.05) − 200 × 0.5 = 1100.6.
		if(m_duScrollView != null)
		{
			GridLayoutGroup grid = m_duScrollView.GetComponentInChildren<GridLayoutGroup>();
			if(grid != null && m_canvasRect != null)
			{
				RectTransform parentRT = m_iphoneAdapter.GetComponent<RectTransform>();
				m_duScrollView.SetWidth(m_canvasRect.GetWidth() * (parentRT.anchorMax.x - parentRT.anchorMin.x) - grid.cellSize.x * 0.5f);
			}
		}

		if(m_closeBottomButton != null)
		{
			Vector3 pos = m_closeBottomButton.transform.localPosition;
			// Places the close button 150 units in from the canvas's right edge, keeping its y and
			// z.
			m_closeBottomButton.transform.localPosition = new Vector3(m_canvasRect.GetWidth() * 0.5f - 150f, pos.y, pos.z);
		}
		if(m_cupidTweenTransform != null)
		{
			RectTransform parentRT = m_iphoneAdapter.GetComponent<RectTransform>();
			float startY = m_canvasRect.GetHeight() * parentRT.anchorMin.y;
			Vector3 position = show ? new Vector3(0, 16.7f, 0) : new Vector3(0, -239, 0);
			// Animated path: the close button appears only after a show tween finishes, but
			// disappears at once when hiding.
			if(playTween)
			{
				
				LeanTween.moveLocal(m_cupidTweenTransform.gameObject, position, 0.5f).setOnComplete(()=>
					{
						//播放动画结束
						cupidMapDuTweenEndSignal.Dispatch(m_cupidTweenShow);
						if(m_cupidTweenShow)
						{
							m_DUCloseBtn.SetActive (true);
						}
						ResetRecordTime();
						// While the panel is open, the hand hint stays suppressed.
						m_needShowHand = m_cupidTweenShow;
						CocoMainController.Instance.TouchEnable = true;
						TweenDuIsShow = show;
					});
				if(!m_cupidTweenShow)
				{
					m_DUCloseBtn.SetActive (false);
				}
			}
			else
			{
				// Snap path: the final state is applied immediately, touch included.
				m_cupidTweenTransform.localPosition = position;
				CocoMainController.Instance.TouchEnable = true;
				TweenDuIsShow = show;
				if (TweenDuIsShow) {
					m_DUCloseBtn.SetActive (true);
				} else {
					m_DUCloseBtn.SetActive (false);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns null when the level panel is not assigned.
	/// </summary>
	public Transform GetNodeByLevel(int level)
	{
		if(m_cupidLevelPanel != null)
		{
			return m_cupidLevelPanel.GetNodeByCupidLevel(level);
		}
		return null;
	}

	/// <summary>
	/// Refreshes only the button whose slot data carries this ID; buttons past the end of the data
	/// list are skipped.
	/// </summary>
	private void FreshMission(int id)
	{
		List<MissionData> missionData = Singleton<MissionController>.GetInstance ().GetMissionDatas ();
		if(missionData == null)
		{
			return;
		}
		for (int i = 0; i < m_missionButtons.Length; i++) {
			MissionData data = null;
			if (i < missionData.Count) {
				data = missionData [i];
			}
			if(data != null && id == data.ID)
			{
				m_missionButtons [i].Fresh (data);
			}
		}
	}

	/// <summary>
	/// Unlike FreshMission, passes null to buttons past the end of the data list so they show as
	/// empty.
	/// </summary>
	private void FreshAllMission()
	{
		List<MissionData> missionData = Singleton<MissionController>.GetInstance ().GetMissionDatas ();
		if(missionData == null)
		{
			return;
		}
		for (int i = 0; i < m_missionButtons.Length; i++) {
			MissionData data = null;
			if (i < missionData.Count) {
				data = missionData [i];
			}
			m_missionButtons [i].Fresh (data);
		}
	}

	/// <summary>
	/// Same slot mapping as FreshAllMission, but only the time bar is refreshed.
	/// </summary>
	private void UpdateRVState() {
		List<MissionData> missionData = Singleton<MissionController>.GetInstance ().GetMissionDatas ();
		if(missionData == null)
		{
			return;
		}
		for (int i = 0; i < m_missionButtons.Length; i++) {
			MissionData data = null;
			if (i < missionData.Count)
			{
				data = missionData[i];
			}
			m_missionButtons[i].FreshTimeBar(data);
		}
	}

	/// <summary>
	/// Returns null unless more than one slot is free and missions plus balloons are below 3. For
	/// example, with 2 missions and no balloon one spawns, but with 2 missions and 1 balloon
	/// nothing does. A single free slot never gets a balloon.
	/// </summary>
	public GameObject CreateMissionBalloon()
	{
		List<Transform> parent = GetNeedCreateNodeParent ();

		int missionCount = Singleton<MissionController>.GetInstance().GetMissionCount() + m_curBalloonCount;
		if (parent.Count > 1 && missionCount < 3) {
			int index = UnityEngine.Random.Range (0, parent.Count);
			Transform nodeParent = parent [index];
			

			GameMapMissionLetterButton balloon = CocoLoad.InstantiateOrCreate<GameMapMissionLetterButton> ("MissionLetters", nodeParent, CocoLoad.TransStayOption.Non);

			// While the outfit panel is open the new balloon is fully transparent.
			float alpha = m_cupidTweenShow ? 0 : 1; 

			Image[] im = balloon.GetComponentsInChildren<Image> ();
			for (int i = 0; i < im.Length; i++) {
				Color col = im[i].color;
				im [i].color = new Color (col.r, col.g, col.b, alpha);
			}

			// These static hooks are reassigned on every spawn so all balloons call back into this
			// instance.
			GameMapMissionLetterButton.DestoryMissionButtonAction = DestroyMissionButton;
			GameMapMissionLetterButton.MissionButtonPosAction = GetMissionButtonPos;
			GameMapMissionLetterButton.MissionButtonClickAction = OnMissionButtonClickAction;

			balloon.PlayIn ();
			m_curBalloonCount++;

			return balloon.gameObject;
		}
		return null;
	}

	private void DestroyMissionButton(GameMapMissionLetterButton button)
	{
		Destroy (button.gameObject);
	}

	/// <summary>
	/// World position a clicked balloon flies to: the center node before the first task is done,
	/// the progress bar when the task list is full, otherwise the button MissionController will
	/// fill next; Vector3.zero if the needed node is missing.
	/// </summary>
	private Vector3 GetMissionButtonPos()
	{
		if(StateModel.IsFirstTaskComplete == false)
		{
			if(m_centerNode != null)
			{
				return m_centerNode.transform.position;
			}
		}
		else
		{
			if(Singleton<MissionController>.GetInstance().CheckTaskIsFull())
			{
				if(m_progress != null)
				{
					return m_progress.transform.position;
				}
			}
			else
			{
				int index = Singleton<MissionController>.GetInstance().GetNeedAddMissionIndex();
				return m_missionButtons [index].transform.position;
			}
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Balloon click handler. MissionController creates the mission and returns its ID, and only
	/// that button is refreshed.
	/// </summary>
	private void OnMissionButtonClickAction(bool addExp)
	{
		CocoAudio.PlaySound ("sound_effect/button_click_04");
		//播放生成任务动画
		int id = Singleton<MissionController>.GetInstance().HandleCreateMission();

		//刷新任务流程
		FreshMission(id);
		if(StateModel.IsFirstTaskComplete == false)
		{
			// Before the first task is done, the popup opens straight away on the first button.
			OnMissionButtonClick(m_missionButtons[0]);
		}
		if(m_missionsBg != null)
		{
			// The missions background moves from its empty-state spot to its normal x of 47.6.
			LeanTween.moveLocalX (m_missionsBg, 47.6f, 0.5f);
		}

		ResetRecordTime();
		BalloonClickSignal (addExp);
		UpdateBallonCount ();
	}

	/// <summary>
	/// Hides every hand and restarts the idle timer; clearing m_needShowHand lets the hint return
	/// after another 3 idle seconds.
	/// </summary>
	private void ResetRecordTime()
	{
		for(int i = 0; i < m_missionButtons.Length; i++)
		{
			m_missionButtons[i].SetHandActive(false);
		}
		m_recordTime = 0;		
		m_needShowHand = false;
	}

	//得到将要创建建大铅笔的节点
	private List<Transform> GetNeedCreateNodeParent()
	{
		// Collects slots that exist and have no children, in array order.
		List<Transform> nodeParent = new List<Transform>();
		int count = m_balloonParents.Length;
		if(StateModel.IsFirstTaskComplete == false)
		{
			// Before the first task is complete, the last slot is never offered. For example, with
			// 5 slots only indices 0 to 3 are checked.
			count -= 1;
		}
		for (int i = 0; i < count; i++) {
			Transform node = m_balloonParents [i];
			if (node == null) {
				continue;
			}
			int childCount = node.childCount;
			if (childCount == 0) {
				nodeParent.Add (node);
			}
		}
		return nodeParent;
	}

	/// <summary>
	/// Update handles balloon spawning, the idle hand hint, and the once-per-second
	/// MissionController tick.
	/// </summary>
	void Update()
	{
		// Spawning starts only after the cupid dress tip is complete.
		if(StateModel != null && StateModel.IsCupidDressTipComplete == true)
		{		
			m_deltaTime += Time.deltaTime;

			//检测增加气球
			m_waitTime = GetMissionCreateTime();
			if (m_deltaTime > m_waitTime)
            {
				if (StateModel.IsFirstTaskComplete == false)
                {
					// Before the first task, only one balloon may exist and only while there are
					// no missions.
					if(Singleton<MissionController>.GetInstance().GetMissionCount() == 0 && m_curBalloonCount==0 && m_couldCreateBalloon)
                    {
                        CreateMissionBalloon();
                        m_waitTime = GetMissionCreateTime();
                        m_deltaTime = 0;
                    }
                }
                else
                {
					// After the first task, a balloon spawns the first frame that balloons plus
					// missions drop below 3, because m_deltaTime is not reset while waiting.
					if(m_curBalloonCount + Singleton<MissionController>.GetInstance().GetMissionCount() < 3 &&  m_couldCreateBalloon)
                    {
                        CreateMissionBalloon();
                        m_waitTime = GetMissionCreateTime();
                        m_deltaTime = 0;
                    }
                }

            }
		}

        // Any selected UI object counts as activity and restarts the idle timer.
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            ResetRecordTime();
        }
        else
        {
            m_recordTime += Time.deltaTime;
        }

        // The hint needs 3 idle seconds, no popup, no level-up or time-bonus sequence, and neither
        // mission popup open.
        if(m_needShowHand == false && m_recordTime >= 3 && CocoMainController.isPopupShowing == false && isProgress == false && isTimeBouns == false && m_missionPopup.gameObject.activeSelf == false && m_missionPopup1.gameObject.activeSelf == false)
        {
            m_needShowHand = true;
            bool hasLockScene = false;
            // hasLockScene turns true after the first hand is shown, so only the first button
            // whose mission has no locked scene gets one.
            for (int i = 0; i < m_missionButtons.Length; i++)
            {
                m_missionButtons[i].SetHandActive(false);
                bool isLockScenes = Singleton<MissionController>.GetInstance().CheckHasLockScene(m_missionButtons[i].MissionID);
                if(isLockScenes == false && hasLockScene == false)
                {
                    m_missionButtons[i].SetHandActive(true);
                    hasLockScene = true;
                }
            }
        }

		// Ticks MissionController once a second, telling it whether either mission popup is open.
		if (Time.time - m_time >= 1) {
			m_time = Time.time;
			Singleton<MissionController>.GetInstance ().Update (m_missionPopup.gameObject.activeSelf || m_missionPopup1.gameObject.activeSelf);
		}
	}

    /// <summary>
    /// Shows progress for the current level straight from CupidLevelControl.
    /// </summary>
    public void FreshExpProgress()
    {
        float progress = Singleton<CupidLevelControl>.GetInstance ().GetCurExpProgress ();
        string textProgress = Singleton<CupidLevelControl> .GetInstance ().GetCurExpProgressText ();
         
		m_progress.SetValue (progress, textProgress, StateModel.CupidLevel);
    }

    /// <summary>
    /// Shows the oldest pending level-up's previous progress at PreLevel; does nothing when none
    /// are pending.
    /// </summary>
    public void FreshPreProgress()
    {
        if (StateModel.CupidLevelUpDatas.Count > 0)
        {
            CupidLevelUpData upData = StateModel.CupidLevelUpDatas [0];
            float progress = Singleton<CupidLevelControl> .GetInstance ().GetPreExpProgress (upData);
            string textProgress = Singleton<CupidLevelControl> .GetInstance ().GetPreExpProgressText ();

			m_progress.SetValue (progress, textProgress, StateModel.PreLevel);
        }
    }

	//开始播放经验条增加动画
	IEnumerator LevelReachedOk(CheckCupidDuAction action1)
	{
		// Yielding the enumerator makes Unity run TweenDuEnd as a nested coroutine to completion.
		yield return TweenDuEnd(action1); 
	}

    private float m_startValue = 0;
	/// <summary>
	/// The level-up being presented; set by StartPlayExpProgress and removed from
	/// StateModel.CupidLevelUpDatas by TweenDuEnd.
	/// </summary>
	CupidLevelUpData m_levelUpData = null;
	/// <summary>
	/// LeanTween update callback: time is the tweened fraction, shown against the previous level;
	/// SetTweenUpdate1 shows it against the new level.
	/// </summary>
	private void SetTweenUpdate(float time)
	{
        float value = time;


		string tweenProgressText = Singleton<CupidLevelControl>.GetInstance ().GetTweenProgressText (value, m_levelUpData.m_preLevel);

		m_progress.SetValue (value, tweenProgressText, m_levelUpData.m_preLevel);
    }

    private void SetTweenUpdate1(float time)
    {
        float value = time;
        string tweenProgressText = Singleton<CupidLevelControl>.GetInstance().GetTweenProgressText(value, m_levelUpData.m_curLevel);

		m_progress.SetValue(value, tweenProgressText, m_levelUpData.m_curLevel);
    }

	/// <summary>
	/// Spawn delay in seconds: 0 when every slot is empty, 40 when every slot is occupied,
	/// otherwise 5 with fewer than 3 missions and 20 with 3 or more.
	/// </summary>
	private float GetMissionCreateTime()
	{
		bool isCreateFull = true;
		bool isCreateEmpty = true;
		for (int i = 0; i < m_balloonParents.Length; i++) {
			if (m_balloonParents [i].childCount == 0) {
				isCreateFull = false;
			}
			if (m_balloonParents [i].childCount > 0) {
				isCreateEmpty = false;
			}
		}
		// An empty slot array leaves both flags true and returns 0.
		if(isCreateEmpty)
		{
			return 0;
		}
		if(isCreateFull)
		{
			return 40;
		}
		// For example, 4 slots with one occupied and 1 mission gives 5 seconds.
		int missionCount = Singleton<MissionController>.GetInstance().GetMissionCount();
		return missionCount < 3 ? 5 : 20;
	}

	/// <summary>
	/// Adds balloon experience only when addExp is set and the level is not yet at its threshold,
	/// then redraws the bar as exp divided by the threshold. For example, 30 of 120 gives 0.25.
	/// </summary>
	private void BalloonClickSignal(bool addExp)
	{
		GameRecordStateModel model = CocoRoot.GetInstance<GameRecordStateModel>();
		CupidLevelConfigData levelConfig = Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetCupidLevelConfigData(model.CupidLevel);
		//增加经验
		if(addExp && model.CupidExp < levelConfig.xp_to_next_lvl_real)
		{
			Singleton<CupidLevelControl>.GetInstance().CompeleteMission(ECompeleteMissionType.Balloon);
		}

		//改变经验值显示条
        float value = (float)model.CupidExp / (float)levelConfig.xp_to_next_lvl_real;

        // Unlike the tween callbacks, this passes the raw experience and threshold to
        // GetTweenProgressText.
        string tweenProgressText = Singleton<CupidLevelControl> .GetInstance ().GetTweenProgressText (model.CupidExp, levelConfig.xp_to_next_lvl_real);

        m_progress.SetValue (value, tweenProgressText, model.CupidLevel);
	}
	
	/// <summary>
	/// The new-item flag follows CupidLevelControl's state for new cupid items.
	/// </summary>
	void ShowCupidNewFlag()
	{
		if(m_newCupidFlag != null)
		{
			m_newCupidFlag.SetActive(Singleton<CupidLevelControl>.GetInstance().GetNewCupidItemFlagActiveState());
		}
	}

	/// <summary>
	/// Routes clicks by ButtonKey string; every click, even one with a null button, ends by
	/// restarting the idle timer.
	/// </summary>
	void OnButtonClickSignal(CocoUINormalButton button)
	{

		if (button != null && button.ButtonKey != null) {
			if(button.ButtonKey.Equals("CupidEquipment"))
			{
				// Toggling here works only while CurTimeCount is under 100, the amount one time
				// bonus deducts.
				if(StateModel.CurTimeCount < 100)
				{
                    // At level 3, and also before the first task is done, the panel stays closed
                    // until rate-us has been shown.
                    if(StateModel.CupidLevel == 3 && StateModel.ShowRateUs == false)
                    {
                        return;
                    }
					if(StateModel.IsFirstTaskComplete == false)
					{
						return;
					}
					TweenDu (!m_cupidTweenShow, true);
					Singleton<CupidLevelControl>.GetInstance().ResetNewCuipdItem();
					ShowCupidNewFlag ();
				}
			}
			else if(button.ButtonKey.Equals("CupidEquipment1"))
			{
				// This key toggles the panel without the time, rate-us or first-task checks.
				TweenDu (!m_cupidTweenShow, true);
				ShowCupidNewFlag();
				CocoAudio.PlaySound ("sound_effect/button_click_18");
			}
			else if(button.ButtonKey.Equals("CupidLevel")) 
			{


			}
			else if(button.ButtonKey.Equals("Cupid_Back"))
			{
				CloseCupidLevelPanel ();
				CloseCupidReachedLevel ();
			}
			else if(button.ButtonKey.Equals("LevelReachedOk"))
			{
                OnReachedButtonClick();
			}
			else if(button.ButtonKey.Equals("SkipTasks"))
			{
				// Owners of the full version or the tasks item complete every task of the current
				// mission and refresh the popup in place; others get the mini store.
				if (gameGlobalData.IsPurchased(TallenorStoreID.FullVersion) || gameGlobalData.IsPurchased(TallenorStoreID.Tasks)) {
					MissionData cur = Singleton<MissionController>.GetInstance().GetCurMissionData();
					if (cur == null)
						return;
					cur.SetAllTaskComplete (true);
					if (MissionPopup != null) {
						MissionPopup.Fresh(cur, false);
					}
				}
				else
				{
					CocoMainController.Instance.ShowMiniStorePopup(TallenorStoreID.Tasks,CocoMiniStoreOpenType.ItemClickMiniStore);
				}


			}
			else if(button.ButtonKey.Equals("CloseMission"))
			{
				for(int i = 0; i < m_missionButtons.Length; i++)
				{
					m_missionButtons[i].Switch(false);
				}
			}

			// God-mode shortcuts: Gm_Level completes ten missions then fires the level-up signal;
			// Gm_TimeBar fills the time bar, picks 2 random bonus gifts and plays the bonus box.
			if(CocoDebugSettingsData.Instance.IsGodModeEnabled)
			{
				if(button.ButtonKey.Equals("Gm_Level"))
				{
					for(int i = 0; i < 10; i++)
					{
						Singleton<MissionController>.GetInstance().HandleMissionComplete();
					}
					CocoSignals.cupidLevelUpSignal.Dispatch();
				}
				if(button.ButtonKey.Equals("Gm_TimeBar"))
				{
					StateModel.CurTimeCount = StateModel.MaxTimeCount;
					StateModel.TimeBounsGiftIDs = Singleton<CupidLevelControl>.GetInstance().RandomTimeBonusGift(2);
					StartCoroutine(StartShowTimeBounsBox());
				}
			}
		}
		ResetRecordTime();
	}

    /// <summary>
    /// Waits half a second, then runs the time-bonus sequence as a nested coroutine.
    /// </summary>
    IEnumerator PlayGiftAnim()
    {
        yield return new WaitForSeconds(0.5f);
        yield return StartShowTimeBounsBox();
    }

    /// <summary>
    /// Opens the popup for the button showing the current mission; does nothing when no button
    /// matches.
    /// </summary>
    public void ShowMissionPopup()
    {
        MissionData itemData = Singleton<MissionController>.GetInstance().GetCurMissionData();
        if (itemData == null)
        {
            return;
        }
        for (int i = 0; i < m_missionButtons.Length; i++)
        {
            if (m_missionButtons[i] != null && m_missionButtons[i].MissionID == itemData.ID)
            {
                OnMissionButtonClick(m_missionButtons[i]);
                return;
            }
        }
    }

	/// <summary>
	/// Opens or updates the mission popup for a button and decides whether the cupid moves to it.
	/// </summary>
	void OnMissionButtonClick(GameMapMissionButton missionButton)
	{
        // Same level-3 rate-us gate as the CupidEquipment button.
        if (StateModel.CupidLevel == 3 && StateModel.ShowRateUs == false)
        {
            return;
        }
        m_needShowHand = false;
        ResetRecordTime();
        MissionData item = Singleton<MissionController>.GetInstance().GetMissionDataByID(missionButton.MissionID);
		// Every button's tween is cancelled, except the clicked one when its mission data cannot
		// be found.
		for (int i = 0; i < m_missionButtons.Length; i++) {
            if (m_missionButtons[i] == missionButton && item == null)
            {
                continue;
            }
			m_missionButtons [i].CancelLearnTween ();
		}

		//显示弹出
		if (MissionPopup != null) {
            Singleton<MissionController>.GetInstance().OnSelectMissionIndex(missionButton.MissionID);

            // A click on a different mission than last time moves the cupid; a repeat click does
            // not.
            bool needMoveCupid = missionButton.MissionID != m_preID;
			bool preShowState = MissionPopup.m_show;

            // Before the first task the popup anchors at the screen center, not at the button.
            if (StateModel.IsFirstTaskComplete == false)
            {
                MissionPopup.ShowPopup(m_centerNode.transform.position, needMoveCupid);
            }
            else
            {
                MissionPopup.ShowPopup(missionButton.transform.position, needMoveCupid);
            }

			m_needShowHand = true;
            m_preID = missionButton.MissionID;

			// Only the clicked button is switched on, and only for a new mission or a hidden
			// popup; a repeat click with the popup open switches all off.
			for (int i = 0; i < m_missionButtons.Length; i++) {
				m_missionButtons [i].Switch (m_missionButtons[i] == missionButton && (needMoveCupid || !preShowState));
			}

			// Popup hidden: announce show. Open with a new mission: announce show again to move
			// the cupid. Open with the same mission: reset the cupid's position.
			if (!preShowState) {
				MissionPopupShowHide (true, MissionPopup.MissionCupidNode, Vector3.one * 6);
				m_needShowHand = true;
			} else {
				if (needMoveCupid) {
					MissionPopupShowHide (true, MissionPopup.MissionCupidNode, Vector3.one * 6);
					m_needShowHand = true;
				} else {
					m_resetCuipdPosition ();
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the outfit grid: old items are destroyed, gained dresses are added, then any RV
	/// gift boxes whose lock time has passed.
	/// </summary>
	public void InitCupidDu(List<CupidLevelGiftDressData> itemDataList)
	{
        for (int i = 0; i < m_ButtonList.Count; i++)
        {
            if (m_ButtonList[i] != null)
            {
                Destroy(m_ButtonList[i].gameObject);
            }
        }
        m_ButtonList.Clear();
        GameCupidDuItem item = null;
        for (int i = 0; i < itemDataList.Count; i++)
        {
            
            // Items not yet gained are left out.
            if (Singleton<CupidLevelControl>.GetInstance().CheckCupidRvItemIsGain(itemDataList[i].GetID()) == false)
            {
                continue;
            }
            // These four IDs are excluded from the grid even when gained.
            if(itemDataList[i].GetID() == "cupid_suit_011" || itemDataList[i].GetID() == "cupid_hair_001" || 
                itemDataList[i].GetID() == "cupid_wings_001" || itemDataList[i].GetID() == "cupid_weapon_001")
            {
                continue;
            }
            // The first item comes from the named prefab; later ones are cloned from the previous
            // item.
            if(item == null)
            {
                item = GameCupidDuItem.Create("CupidDuItem", itemDataList[i], m_duItemParent.transform);
            }
            else
            {
                item = GameCupidDuItem.Create(item.gameObject, itemDataList[i], m_duItemParent.transform);
            }
            item.m_enableClick = true;
			m_ButtonList.Add (item);
		} 
		// add ad gift boxs
		GameRecordStateModel model = CocoRoot.GetInstance<GameRecordStateModel>();

        // Box index i must be within CupidRVGiftOpenTime.
        int boxItemCount = Singleton<CupidLevelControl>.GetInstance().ShowCupidRVItemBoxCount();
        for (int i = 0; i < boxItemCount; i++)
        {
            TimeSpan span = DateTime.Now.ToLocalTime() - GreenwichTime;
            // A box reappears once its stored unlock time is earlier than now; PlayOpenRvGiftBox
            // sets that time 24 hours ahead.
            if (model.CupidRVGiftOpenTime[i] < (long)span.TotalSeconds)
            {
                if(item == null)
                {
                    item = GameCupidDuItem.Create("CupidDuItem", m_duItemParent.transform, i);
                }
                else
                {
                    item = GameCupidDuItem.Create("CupidDuItem", m_duItemParent.transform, i);
                }
                item.m_enableClick = true;
				m_ButtonList.Add (item);
            }
        }
	}

	/// <summary>
	/// Hides the level panel and puts the cupid back.
	/// </summary>
	public void CloseCupidLevelPanel()
	{
		if(m_cupidLevelPanel != null)
		{
			m_cupidLevelPanel.gameObject.SetActive(false);
		}
		if(m_resetCuipdPosition != null)
		{
			m_resetCuipdPosition();
		}
	}
	
	public void CloseCupidReachedLevel()
	{
		if(m_levelReachedParent != null)
		{
			m_levelReachedParent.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Reached-panel OK: starts the closing sequence with the action stored by
    /// StartPlayExpProgress.
    /// </summary>
    public void OnReachedButtonClick()
    {
        showReachedEnable = false;
        base.StartCoroutine (LevelReachedOk (action1));
        ResetRecordTime();
    }

	/// <summary>
	/// Closes the reached panel. When action1 returns false, dress rewards are flown into the
	/// outfit grid one at a time. Afterwards the bar is updated, StateModel is synced, gifts are
	/// granted, and the follow-up popup or action is chosen.
	/// </summary>
	IEnumerator TweenDuEnd(CheckCupidDuAction action1)
	{
        m_needShowHand = true;
		CocoMainController.Instance.TouchEnable = false;
		// The hide parent shrinks at once; the reached parent shrinks later on either path.
		LeanTween.scale(m_levelReachedHideParent, Vector3.zero, 0.5f);
        bool allUnlocked = false;
        // Without an action the sequence takes the grid path.
        if (action1 != null)
        {
            allUnlocked = action1();
        }
            // Short path: unmask, shrink the panel, and reset the z offsets set by ShowReached.
            if (allUnlocked)
            {
                if (m_mask != null)
                {
                    m_mask.gameObject.SetActive(false);
                }
				LeanTween.scale(m_levelReachedParent, Vector3.zero, 0.5f);
                m_levelReached.transform.localPosition = new Vector3(0, 0, 0);
				SetIphoneAdapterPosition(Vector3.zero);
                yield return new WaitForSeconds(0.5f);
            }

            else
            {
            // Placeholder grid items, one per dress reward, in reward order.
            List<GameCupidDuItem> gridItemList = new List<GameCupidDuItem>();
            if (m_duItemParent != null)
            {
                GameCupidDuItem item = null;

                GridLayoutGroup grid = m_duItemParent.GetComponent<GridLayoutGroup>();
                // The grid stays enabled for a frame so the new placeholders get laid out.
                grid.enabled = true;

                // Rewards are scanned last to first and each placeholder is inserted at index 0,
                // so the list ends up in reward order.
                yield return 1;

                for (int i = m_cupidDuItemList.Count-1; i >= 0 ; i--)
                {
                    if (m_cupidDuItemList[i].GiftData != null && m_cupidDuItemList[i].GiftData.IsCupidDress())
                    {
                        if (item == null)
                        {
                            item = GameCupidDuItem.Create("CupidDuItem", m_duItemParent.transform, i);
                        }
                        else
                        {
                            item = GameCupidDuItem.Create(item.gameObject, m_duItemParent.transform, i);
                        }
                        gridItemList.Insert(0,item);
                    }
                }

                // Layout has run by the end of the frame; disabling the grid next stops it
                // repositioning items while they tween.
                yield return new WaitForEndOfFrame();

                // The layout is frozen so items can move freely; it is re-enabled near the end of
                // the sequence.
                grid.enabled = false;
                for (int i = 0; i < gridItemList.Count; i++)
                {
                    gridItemList[i].gameObject.SetActive(true);
                }
            }
            yield return new WaitForSeconds(0.5f);
            if (m_mask != null)
            {
                m_mask.gameObject.SetActive(false);
            }

            if(m_levelReachedGrid != null)
            {
                // Each reward, last first, flies to the top-right node while shrinking over 0.6 s,
                // then is hidden and put back at its slot and scale.
                int startIndex = m_cupidDuItemList.Count - 1;
					for (int i = startIndex; i >= 0; i--) {
						GameCupidDuItem m_item = m_cupidDuItemList [i];
						Transform target = null;
						Vector3 pos = Vector3.zero;
						pos = m_topRightNode.transform.position;

						Vector3 itemPos = m_item.gameObject.transform.position;

						m_item.SetParticleActive (true);
						CocoAudio.PlaySound ("sound_effect/cupid_get_items-2.56");
						LeanTween.move (m_item.gameObject, pos, 0.6f).setEaseInOutSine ();
						LeanTween.scale (m_item.gameObject, Vector3.zero, 0.6f).setEaseInOutSine ();

						yield return new WaitForSeconds (0.6f);

						m_item.SetParticleActive (false);
						m_item.gameObject.SetActive (false);
						m_item.transform.position = itemPos;
						m_item.transform.localScale = Vector3.one;

						// Only dress rewards get a grid item. Taking the last placeholder each
						// time pairs the k-th dress from the end with its own placeholder.
						if (m_item.GiftData != null && m_item.GiftData.IsCupidDress ()) {
							gridItemList [gridItemList.Count - 1].m_giftData = m_item.m_giftData;
							gridItemList [gridItemList.Count - 1].gameObject.SetActive(true);
							gridItemList [gridItemList.Count - 1].FreshHolder ();
							gridItemList [gridItemList.Count - 1].gameObject.transform.parent = m_duItemParent;
							// Sibling index 0 puts the new item at the front of the outfit grid.
							gridItemList [gridItemList.Count - 1].gameObject.transform.SetSiblingIndex (0);
							gridItemList [gridItemList.Count - 1].gameObject.transform.localScale = Vector3.one;
							gridItemList [gridItemList.Count - 1].m_enableClick = true;
							gridItemList [gridItemList.Count - 1].ChangeStatus ();
							// The item joins the grid list and leaves the placeholder list.
							m_ButtonList.Add (gridItemList  [gridItemList.Count - 1]);
							gridItemList.RemoveAt (gridItemList.Count - 1);
						}
					}
				m_cupidDuItemList.Clear();
                yield return 0;
            }

            LeanTween.scale(m_levelReachedParent, Vector3.zero, 0.5f);
            m_levelReached.transform.localPosition = new Vector3(0, 0, 0);

			SetIphoneAdapterPosition(Vector3.zero);
            yield return new WaitForSeconds(0.5f);
        }

        // Runs only while this level-up is still pending. The bar refills from 0 to the current
        // progress at 2 s per full bar, or to 1 if further levels were gained since; for example,
        // progress 0.4 takes 0.8 s.
        if (StateModel.CupidLevelUpDatas.Contains(m_levelUpData))
        {
			float progress = Singleton<CupidLevelControl>.GetInstance ().GetCurExpProgress ();
			if (m_levelUpData.m_curLevel < StateModel.CupidLevel) {
				progress = 1;
			}
			float time = progress * 2.0f;
			LeanTween.value(0, progress, time).setEaseLinear().setOnUpdate(SetTweenUpdate1);
			yield return new WaitForSeconds(time);
        }
        
        if (m_levelReached != null)
        {
            m_levelReached.SetActive(false);
        }
        // Re-enables the layout frozen by the grid path and by TweenOpenBox.
        GridLayoutGroup grid1 = m_duItemParent.GetComponent<GridLayoutGroup>();
        grid1.enabled = true;
        // Previous-level fields catch up to the current values, so the next level-up starts from
        // here.
        StateModel.PreLevelUp = false;
        StateModel.PreLevel = StateModel.CupidLevel;
        StateModel.PreExp = StateModel.CupidExp;
		// The gifts granted are the level-up's when isProgress is set, otherwise the stored
		// time-bonus gifts.
		List<string> ids = null;
		if (isProgress) {
			ids = m_levelUpData.m_gifts;
		} else {
			ids = StateModel.TimeBounsGiftIDs;
		}
		Singleton<CupidLevelControl>.GetInstance().AddNewItemList(ids); 
		Singleton<CupidLevelControl>.GetInstance().RemoveLevelUpGift(ids);
		// The level used for the rate-us check comes from the level-up data when present.
		int curUpLevel = StateModel.CupidLevel;
		if (m_levelUpData != null) {
			curUpLevel = m_levelUpData.m_curLevel;
		}
        // After the in-place removal, assigning the list back runs the property setter with the
        // updated list.
        StateModel.CupidLevelUpDatas.Remove(m_levelUpData);
        StateModel.CupidLevelUpDatas = StateModel.CupidLevelUpDatas;

		ShowCupidNewFlag();
        for (int i = 0; i < m_ButtonList.Count; i++)
        {
            m_ButtonList[i].FreshHolder();
        }
        cupidLevelUpAnimEndSignal.Dispatch();

		// PreLevel now equals CupidLevel, so the icon shows the new level's gift.
		string icon = Singleton<CupidLevelControl>.GetInstance ().IsGoldGift (StateModel.PreLevel) ? "Gift_01" : "gift_red";

		if(m_gift != null)
		{
			m_gift.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite> (icon);
		}

		CocoMainController.Instance.TouchEnable = true;
        m_needShowHand = false;
		yield return new WaitForSeconds (0.5f);
		// Waits until any outfit-panel tween has finished before choosing the follow-up.
		while (TweenDuIsShow) {
			yield return new WaitForEndOfFrame ();
		}

		// Clearing both flags here lets the hand hint return.
		isProgress = false;
		isTimeBouns = false;
		//播放开引导
		if (curUpLevel == 3 && StateModel.ShowRateUs == false)
		{
            // Priority order: the rate-us popup once at level 3, else a pending time bonus, else
            // the owner's level action. PopupClose continues the same chain after rate-us.
            CocoMainController.ShowPopup("Panel_RateUSPop", IModalMaskType.NonMasked);
            StateModel.ShowRateUs = true;
            RateUsShowing = true;
        }
        else if (StateModel.CurTimeCount >= StateModel.MaxTimeCount)
        {
            StartCoroutine(PlayGiftAnim());
        }
        else if (m_playCupidLevelAction != null)
        {
            m_playCupidLevelAction();
        }
    }

    /// <summary>
    /// Only the rate-us popup is handled; its close resumes the chain TweenDuEnd would have taken.
    /// </summary>
    private void PopupClose(string popupName)
    {
        if(popupName == "Panel_RateUSPop")
        {
            RateUsShowing = false;
            if (StateModel.CurTimeCount >= StateModel.MaxTimeCount)
            {
                StartCoroutine(PlayGiftAnim());
            }
            else if (m_playCupidLevelAction != null)
            {
                m_playCupidLevelAction();
            }
        }
    }

    /// <summary>
    /// Opens a box item in place: the grid is frozen, the item moves to m_node, wobbles, pops,
    /// refreshes its holder, then returns to its slot.
    /// </summary>
    public IEnumerator TweenOpenBox(GameCupidDuItem item)
	{
		
		
		Vector3 position = item.gameObject.transform.position;
		
		GridLayoutGroup grid = m_duItemParent.GetComponent<GridLayoutGroup>();
		// Disabled so the layout does not pull the item back mid-tween.
		grid.enabled = false;
		
		LeanTween.move(item.gameObject, m_node.transform.position, 0.5f);
		yield return new WaitForSeconds(0.5f);
		

		LeanTween.rotateZ(item.gameObject, 5, 0.1f).setLoopPingPong().setEaseOutBack();
		LeanTween.scale(item.gameObject, Vector3.one * 0.86f, 0.7f).setEaseOutBack();

			yield return new WaitForSeconds(0.8f);
		// Cancelling stops the ping-pong rotation, which otherwise loops forever, so rotation is
		// reset by hand.
		LeanTween.cancel(item.gameObject);
		item.transform.rotation = Quaternion.identity;
		LeanTween.scale(item.gameObject, Vector3.one * 1.1f, 0.3f).setEaseOutBack();
		yield return new WaitForSeconds(0.4f);
		
		// The new look is applied while the item is at its largest, after a frame's wait.
		item.FreshHolder();
		yield return 1;
		
		LeanTween.move(item.gameObject, position, 0.5f);
		item.transform.localScale = Vector3.one;
		yield return new WaitForSeconds(0.5f);
		
		grid = m_duItemParent.GetComponent<GridLayoutGroup>();
		grid.enabled = true;
	}

	public void SetMissionSideBarState(bool pState)
	{
		m_missonSidebarObj.SetActive (pState);
	}
	
	/// <summary>
	/// Level-up presentation. The bar fills from the previous progress to 1, the gift box opens,
	/// and the reached panel appears with one pop-in item per gift ID. It then waits for OK, which
	/// runs TweenDuEnd.
	/// </summary>
	public IEnumerator StartPlayExpProgress(CupidLevelUpData data, CheckCupidDuAction action1)
	{
        m_needShowHand = true;
		GameMapUI.isProgress = true;
		m_levelUpData = data;
		// Gift IDs are drawn before they are read from data.m_gifts below.
		m_levelUpData.RandomGifts ();
        //更新服装数据
        StateModel.CupidLevelUpDatas = StateModel.CupidLevelUpDatas;

		CocoMainController.Instance.TouchEnable = false;
		this.action1 = action1;

		string icon = Singleton<CupidLevelControl>.GetInstance ().IsGoldGift (data.m_preLevel) ? "Gift_01" : "gift_red";

		if(m_gift != null)
		{
			m_gift.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite> (icon);
		}

		if(m_progress != null)
		{
			// The grid shown matches the gift count; any other count hides all three while go
			// still points at the two-slot grid.
			m_levelReachedGrid.gameObject.SetActive(data.m_giftCount == 2);

			m_levelReachedGrid1.gameObject.SetActive (data.m_giftCount == 3);

			m_levelReachedGrid2.gameObject.SetActive (data.m_giftCount == 4);

			// go selects which grid's items are collected below.
			GameObject go = m_levelReachedGrid;
			if (data.m_giftCount == 3) {
				go = m_levelReachedGrid1;
			} else if (data.m_giftCount == 4) {
				go = m_levelReachedGrid2;
			}
			// Inactive slots are included so hidden ones can be reused.
			m_levelUPGridItem = go.GetComponentsInChildren<GameCupidDuItem> (true).ToList();
            
			List<string> ids = data.m_gifts;
            m_cupidDuItemList.Clear();
            for (int i = 0; i < m_levelUPGridItem.Count; i++)
            {
                GameCupidDuItem item = m_levelUPGridItem[i];
                // Slots past the gift list are hidden; shown slots start at scale 0.001 and pop in
                // later.
                if (i < ids.Count)
                {
                    item.gameObject.SetActive(true);

                    CupidLevelGiftDataBase itemData = Singleton<CupidLevelControl>.GetInstance().GetCupidLevelGiftDataById(ids[i]);
                    if(itemData != null)
                    {
                        item.SetHolder(itemData);
                    }

                    item.m_enableClick = false;
                    item.FreshHolder();
                    item.HideNewFlag();
                    item.transform.localScale = Vector3.one * 0.001f;
                    m_cupidDuItemList.Add(item);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }

			yield return new WaitForSeconds(0.1f);

            float value = Singleton<CupidLevelControl>.GetInstance().GetPreExpProgress(data);
            m_startValue = value;
            // Fill time is 2 s per full bar. For example, previous progress 0.25 takes (1 − 0.25)
            // × 2 = 1.5 s.
            float time = (1 - value) * 2.0f;
            LeanTween.value(value, 1, time).setEaseLinear().setOnUpdate(SetTweenUpdate);

            if( m_levelReachedBg != null)
            {
                m_levelReachedBg.transform.localScale = Vector3.zero;
            }

            if( m_levelReachedOkBtn != null)
            {
                m_levelReachedOkBtn.transform.localScale = Vector3.zero;
            }

            yield return new WaitForSeconds(time);

			CocoAudio.PlaySound ("sound_effect/cupid_get_persent-2.52");
			yield return new WaitForSeconds (0.01f);
			// Glow placed behind the box as its first child; destroyed once the box opens.
			GameObject light = CocoLoad.Instantiate ("gift_bg_light", m_levelBox.gameObject.transform, CocoLoad.TransStayOption.Non);
			light.transform.SetSiblingIndex (0);

			LeanTween.scale (m_levelBox.gameObject, Vector3.one * 1.5f, 0.5f).setEaseOutBack ();
			yield return new WaitForSeconds (0.5f);
			LeanTween.scale (m_levelBox.gameObject, Vector3.one, 0.5f).setEaseOutBack ();
			yield return new WaitForSeconds (0.5f);

			Vector3 position = m_levelBox.transform.position;
			LeanTween.move (m_levelBox.gameObject, m_centerNode.transform.position, 0.7f);
			LeanTween.scale (m_levelBox.gameObject, Vector3.one * 1.15f, 0.5f);

			yield return new WaitForSeconds (0.5f);

			LeanTween.rotateZ (m_levelBox.gameObject, 5f, 0.1f).setLoopPingPong ().setEaseOutBack ();
			LeanTween.scale (m_levelBox.gameObject, Vector3.one * 0.86f, 0.7f).setEaseOutBack ();

			yield return new WaitForSeconds (0.8f);

			LeanTween.cancel (m_levelBox.gameObject);
			m_levelBox.transform.rotation = Quaternion.identity;
			LeanTween.scale (m_levelBox.gameObject, Vector3.one * 1.5f, 0.3f).setEaseOutBack ();

			yield return new WaitForSeconds (0.1f);

			m_levelParticle.SetActive (true);

			CocoAudio.PlaySound ("sound_effect/cupid_open_persent-2.53");
			yield return new WaitForSeconds (0.2f);

			// The box image hides while the reached panel is up; it is re-enabled at the end.
			m_levelBox.GetComponentInChildren<Image> (). enabled = false;

			Destroy (light);

			ShowReached ();
			CocoAudio.PlaySound ("sound_effect/cupid_get_persent-2.56");
			if(m_reachedText != null)
			{
                string level_up_title = GameLocalization.Get("txt_levelup_title");
                // The localized title takes the new level as its format argument.
                m_reachedText.text = string.Format(level_up_title, data.m_curLevel);
			}

			m_levelReachedParticle.SetActive (true);

			yield return new WaitForSeconds (0.7f);

			if(m_levelReachedBg != null)
			{
				LeanTween.scale(m_levelReachedBg, Vector3.one, 0.5f);
			}
			if( m_levelReachedOkBtn != null)
			{
				LeanTween.scale(m_levelReachedOkBtn, Vector3.one, 0.5f);
			}

			// Items pop in 0.3 s apart, each with sound gift_0N for its 1-based position.
			for (int i = 0; i < m_cupidDuItemList.Count; i++) {
				m_cupidDuItemList [i].gameObject.SetActive (true);
				m_cupidDuItemList [i].gameObject.transform.localScale = Vector3.zero;

				LeanTween.scale (m_cupidDuItemList[i].gameObject, Vector3.one * 1.2f, 0.3f).setEaseOutBack();

				CocoAudio.PlaySound(string.Format("sound_effect/gift_0{0}", (i + 1)));


				// A weapon gift also reports the StylishCupid game-center event.
				if (i < ids.Count && ids [i].Contains ("cupid_weapon")) {
					GameCenterData.Instance.StylishCupid ();
				}

				yield return new WaitForSeconds (0.3f);
			}


			// The box returns to its recorded position with z forced to 0 and unit scale.
			m_levelBox.GetComponentInChildren<Image> (true).enabled = true;
			m_levelBox.transform.position = position;
			m_levelBox.transform.localPosition = new Vector3 (m_levelBox.transform.localPosition.x, m_levelBox.transform.localPosition.y, 0);
			m_levelBox.transform.localScale = Vector3.one;
			m_levelBox.SetActive (true);

		}
		// Touch comes back while the reached panel waits for OK.
		CocoMainController.Instance.TouchEnable = true;
        m_needShowHand = false;
	}

	/// <summary>
	/// Time-bonus presentation: same box and reached-panel flow as a level-up, using the two-slot
	/// grid and StateModel.TimeBounsGiftIDs, then deducts 100 from the time count.
	/// </summary>
	public IEnumerator StartShowTimeBounsBox()
	{
        m_needShowHand = true;
		GameMapUI.isProgress = false;
		GameMapUI.isTimeBouns = true;

		CocoMainController.Instance.TouchEnable = false;
        MissionPopup popup = MissionPopup;
        if (popup != null)
        {
            // Hides the mission popup; its callback keeps touch disabled for the rest of the
            // sequence.
            popup.HidePoup(() =>
            {
                CocoMainController.Instance.TouchEnable = false;
            });
            for (int i = 0; i < m_missionButtons.Length; i++)
            {
                m_missionButtons[i].Switch(false);
            }
		}


        // Cleared before filling so TweenDuEnd sees only this bonus's items.
        m_cupidDuItemList.Clear();
		//比较做的技巧：进度条减去100，同时奖励一个礼包
		if (m_giftProgress != null) {
			// The gift progress slides to x=-70.9 over 0.5 s before the box opens.
			LeanTween.moveLocalX (m_giftProgress.gameObject, -70.9f, 0.5f);
			yield return new WaitForSeconds (0.5f);
		}

		CocoAudio.PlaySound ("sound_effect/cupid_get_persent-2.52");
		yield return new WaitForSeconds (0.01f);
		GameObject light = CocoLoad.Instantiate ("gift_bg_light", m_giftBox.transform, CocoLoad.TransStayOption.Non);
		light.transform.SetSiblingIndex (0);

		LeanTween.scale (m_giftBox.gameObject, Vector3.one * 1.5f, 0.5f).setEaseOutBack ();
		yield return new WaitForSeconds (0.5f);
		LeanTween.scale (m_giftBox.gameObject, Vector3.one, 0.5f).setEaseOutBack ();
		yield return new WaitForSeconds (0.5f);

		Vector3 position = m_giftBox.transform.position;
		LeanTween.move (m_giftBox.gameObject, m_centerNode.transform.position, 0.7f);
		LeanTween.scale (m_giftBox.gameObject, Vector3.one * 1.15f, 0.5f);

		yield return new WaitForSeconds (0.5f);

		LeanTween.rotateZ (m_giftBox.gameObject, 5f, 0.1f).setLoopPingPong ().setEaseOutBack ();
		LeanTween.scale (m_giftBox.gameObject, Vector3.one * 0.86f, 0.7f).setEaseOutBack ();

		yield return new WaitForSeconds (0.8f);

		LeanTween.cancel (m_giftBox.gameObject);
		m_giftBox.transform.rotation = Quaternion.identity;
		LeanTween.scale (m_giftBox.gameObject, Vector3.one * 1.5f, 0.3f).setEaseOutBack ();

		yield return new WaitForSeconds (0.1f);

		m_giftParticle.SetActive (true);

		CocoAudio.PlaySound ("sound_effect/cupid_open_persent-2.53");
		yield return new WaitForSeconds (0.2f);

		m_giftBoxSpr.enabled = false;
		// The time bonus always uses the two-slot grid.
		m_levelReachedGrid.gameObject.SetActive (true);
		m_levelReachedGrid1.gameObject.SetActive (false);

		GameObject go = m_levelReachedGrid;

		m_levelUPGridItem = go.GetComponentsInChildren<GameCupidDuItem> (true).ToList();

		List<string> ids = StateModel.TimeBounsGiftIDs;

		//居中
		float x = ids.Count == 1 ? -163 : -270.7f;
		// The grid x is -163 for one gift and -270.7 otherwise.
		go.transform.SetLocal_X(x);

		for (int i = 0; i < m_levelUPGridItem.Count; i++)
        {
            GameCupidDuItem item = m_levelUPGridItem[i];
            item.gameObject.SetActive(true);

            CupidLevelGiftDataBase itemData = null;

				if (i < ids.Count)
            {
                itemData = Singleton<CupidLevelControl>.GetInstance().GetCupidLevelGiftDataById(ids[i]);
            }
			if (itemData != null) {
                item.SetHolder(itemData);
			}
            
			// Slots without gift data are hidden but still added to m_cupidDuItemList.
			item.gameObject.SetActive(itemData != null);
			item.m_enableClick = false;
            item.FreshHolder();
            item.HideNewFlag();
            item.transform.localScale = Vector3.one * 0.001f;

            // Every slot, shown or not, is added, so the pop-in loop below scales the hidden ones
            // too.
            m_cupidDuItemList.Add(item);
        }

		if(m_levelReachedBg != null)
		{
			m_levelReachedBg.transform.localScale = Vector3.zero;
		}

		if(m_levelReachedOkBtn != null)
		{
			m_levelReachedOkBtn.transform.localScale = Vector3.zero;
		}

		Destroy (light);

		ShowReached ();
		CocoAudio.PlaySound ("sound_effect/cupid_get_persent-2.56");
		if(m_reachedText != null)
		{
			m_reachedText.text = string.Format("Time Bonus Gift!!");
		}

		m_levelReachedParticle.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		if(m_levelReachedBg != null)
		{
			LeanTween.scale(m_levelReachedBg, Vector3.one, 0.5f);
		}

		yield return new WaitForSeconds (0.3f);

		if(m_levelReachedOkBtn != null)
		{
			LeanTween.scale(m_levelReachedOkBtn, Vector3.one, 0.5f);
		}

		yield return new WaitForSeconds (0.3f);

		//展示礼包图标
		for (int i = 0; i < m_cupidDuItemList.Count; i++) {
			LeanTween.scale (m_cupidDuItemList[i].gameObject, Vector3.one * 1.2f, 0.5f).setEaseOutBack();

			CocoAudio.PlaySound(string.Format("sound_effect/gift_0{0}", (i + 1)));
			
			yield return new WaitForSeconds (0.3f);
		}

		// For example, a count of 130 becomes 30; anything below 100 clamps to 0.
		StateModel.CurTimeCount -= 100;
		if (StateModel.CurTimeCount < 0) {
			StateModel.CurTimeCount = 0;
		}


		if(m_giftProgress != null)
		{			
			m_giftProgress.Fresh ();
			LeanTween.cancel (m_giftProgress.gameObject);
		}

		// The box's image, position (z forced to 0) and scale are restored for the next bonus.
		m_giftBoxSpr.enabled = true;
		m_giftBox.transform.position = position;
		Vector3 pos = m_giftBox.transform.localPosition;
		m_giftBox.transform.localPosition = new Vector3(pos.x, pos.y, 0);
		m_giftBox.transform.localScale = Vector3.one;
		m_giftBox.SetActive (true);

		CocoMainController.Instance.TouchEnable = true;
        m_needShowHand = false;
	}

	[Inject]
	public OnRvReleasedSignal rvReleasedSignal{ get; set; }
	/// <summary>
	/// Rewarded video finished: opens the RV gift box the player tapped.
	/// </summary>
	private void PlayRvEnd()
	{
		StartCoroutine (PlayOpenRvGiftBox ());
	}

	/// <summary>
	/// Takes the grid item flagged by its RV button. It moves the item to center and wobbles it,
	/// reveals the recorded dress, records the item as gained and new, and locks that box for 24
	/// hours.
	/// </summary>
	IEnumerator PlayOpenRvGiftBox()
	{
		m_isPlayGiftBox = true;
		CocoMainController.Instance.TouchEnable = false;

		// Null when no item has m_rvButtonClick set, in which case only touch is toggled.
		GameCupidDuItem duItem = GetGiftCupidDuItem();
		if(duItem != null)
		{
			duItem.HideBoxStateControl();
			Vector3 recordPosition = duItem.transform.position;
			GameCupidDuItem item = null;

			GridLayoutGroup duGrid = m_duItemParent.GetComponent<GridLayoutGroup>();
			// Frozen so the item can leave its grid cell; re-enabled at the end.
			duGrid.enabled = false;

			GameObject light = CocoLoad.Instantiate ("gift_bg_light", duItem.gameObject.transform, CocoLoad.TransStayOption.Non);
			light.transform.SetSiblingIndex (0);

			LeanTween.move(duItem.gameObject, m_centerNode.transform.position, 0.7f);
			LeanTween.scale(duItem.gameObject, Vector3.one * 1.15f, 0.5f);

			yield return new WaitForSeconds(0.5f);

			if(duItem != null)
			{
				LeanTween.rotateZ(duItem.gameObject, 5, 0.1f).setLoopPingPong().setEaseOutBack();
				LeanTween.scale(duItem.gameObject, Vector3.one * 0.86f, 0.7f).setEaseOutBack();
				yield return new WaitForSeconds(0.8f);
			}

			if(duItem != null)
			{
				LeanTween.cancel(duItem.gameObject);
				duItem.transform.rotation = Quaternion.identity;
				LeanTween.scale(duItem.gameObject, Vector3.one * 1.5f, 0.3f).setEaseOutBack();
				yield return new WaitForSeconds(0.3f);
			}

			// The reward ID comes from StateModel, not from the tapped item.
			string itemName = StateModel.GetRecordRvItemId;
			CupidLevelGiftDressData dressData = Singleton<CupidLevelControl>.GetInstance().GetCupidRvItemGiftDress(itemName);
			if(dressData != null)
			{
				CocoAudio.PlaySound ("sound_effect/cupid_get_persent-2.52");
				duItem.PlayEffect();
				duItem.SetHolder(dressData);
				duItem.FreshHolder();
			}
			
			Singleton<CupidLevelControl>.GetInstance().AddGainItem(itemName);
			Singleton<CupidLevelControl>.GetInstance().AddNewItemList(new List<string> { itemName });
			TimeSpan span = DateTime.Now.ToLocalTime() - GreenwichTime;
			// Unlock time is now plus 86400 seconds, in seconds since the epoch, matching the
			// InitCupidDu check.
			Int64 endTime = (Int64)(span.TotalSeconds + new TimeSpan (24, 0, 0).TotalSeconds);
			// Boxes whose index lies outside the stored array are opened without a lock time.
			if (duItem.m_index < StateModel.CupidRVGiftOpenTime.Length) {
				StateModel.CupidRVGiftOpenTime [duItem.m_index] = endTime;
				// Assigning the array back runs the property setter after the in-place write.
				StateModel.CupidRVGiftOpenTime = StateModel.CupidRVGiftOpenTime;
			}

			if(duItem != null)
			{	
				LeanTween.scale(duItem.gameObject, Vector3.one, 0.3f).setEaseOutBack();
				yield return new WaitForSeconds(0.8f);
			}

            if (duItem != null)
            {
                LeanTween.move(duItem.gameObject, recordPosition, 0.5f);
                yield return new WaitForSeconds(0.5f);
				if (light != null) {
					Destroy (light);
				}
            }

            if (duItem != null)
            {
                // Clearing the flag stops GetGiftCupidDuItem from picking this item again.
                duItem.m_rvButtonClick = false;
				duItem.FreshNewFlag ();
            }

			duGrid.enabled = true;
		}

		
		CocoMainController.Instance.TouchEnable = true;
		m_isPlayGiftBox = false;
	}

	/// <summary>
	/// Returns the first grid item whose RV button was tapped, or null.
	/// </summary>
	private GameCupidDuItem GetGiftCupidDuItem()
	{
		for(int i = 0; i < m_ButtonList.Count; i++)
		{
			if(m_ButtonList[i].m_rvButtonClick)
			{
				return m_ButtonList[i];
			}
		}
		return null;
	}
	/// <summary>
	/// True while PlayOpenRvGiftBox is running.
	/// </summary>
	public static bool m_isPlayGiftBox = false;
}
