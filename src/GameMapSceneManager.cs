/*
 * Runs the map scene around the cupid character. It builds the cupid with its animation control,
 * its telescope and quiver items and a cloud prop, then wires delegates into the map UI and the
 * dress-up item class. It also subscribes to finger, drag, level-up and store signals. When
 * loading finishes it plays a queued level-up if there is one. Otherwise it opens the time-bonus
 * box when the time count is full, or the mission popup when the current mission is complete.
 * Dress-up clicks add or remove items and then reapply materials, effects, blend shapes and the
 * quiver state. Dragging rotates the cupid while the UI's cupid view flag is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZenmeNia;
using Game;
using UnityEngine.EventSystems;

public class GameMapSceneManager : GameGenericSceneBase
{
    [Inject]
    public GameCupidDuDressSignal dressupItemBtnClickSignal
    {
        get;
        set;
    }

    [Inject]
    public DownEventSignal m_DownSingal
    {
        get;
        set;
    }

    [Inject]
    public DragGestureSignal dragGestureSignal
    {
        get;
        set;
    }

    [Inject]
    public GetAllDressItemSignal GetAllDressItemSIgnal
    {
        get;
        set;
    }

    [Inject]
    public UpdateRvStatusSignal refreshRvSignal
    {
        get;
        set;
    }

    [Inject]
    public CocoStoreUpdateStateSignal updateStateSignal
    {
        get;
        set;
    }

    [Inject]
    public CocoRemovePopupSignal m_CloseSignal
    {
        get;
        set;
    }

    [SerializeField]
    private GameMapUI m_mapUI;
    [SerializeField]
    private GameMapIntroManager m_GameMapIntroManager;
    [SerializeField]
    private Camera m_3DCamera;


    /// <summary>
    /// Rest pose that ResetCupidPosition restores; initCharacter sets it to the origin, no rotation
    /// and unit scale.
    /// </summary>
    private Vector3 m_cupidPosition;
    private Vector3 m_cupidRotation;
    private Vector3 m_cupidScale;

    private Transform m_node = null;

    private bool m_checkLevelUp = false;

    private CocoDressItemModelSet m_modelSet;

    private CocoDressItemModelSet m_arrowPocket;

    private GameMapCupidAnimControl m_cupidAnimControl;

    private GameObject m_cloud;

    [SerializeField]
    private SpecialOfferManager specialOfferManager;

    [SerializeField]
    private Collider[] m_UIColliders;
    /// <summary>
    /// Set on finger down or drag start when the touch hits a UI collider; while it is true, drag
    /// updates do not rotate the cupid.
    /// </summary>
    private bool isUGUITouched;

    [SerializeField]
    public CocoUINormalButton equitpmentButton;

    #region Protected Method
    protected override void initCharacter()
    {
        // In god mode the global time scale takes the level control's speed value.
        if (CocoDebugSettingsData.Instance.IsGodModeEnabled)
        {
            UnityEngine.Time.timeScale = CupidLevelControl.m_speed;
        }

        CreateCupidEntity();

        //动画
        m_cupidAnimControl = new GameMapCupidAnimControl(ShowHideTelescope);
        // The animation control receives ShowHideTelescope so its animations can show or hide the
        // telescope item.
        m_cupidAnimControl.m_isDUPanel = false;
        m_CupidRole.Animation.SetAnimationData(m_cupidAnimControl);
        m_CupidRole.Animation.SetAutoSwithEnable(true);
        m_cupidAnimControl.SetAnimator(m_CupidRole.Animation);
        m_CupidRole.Animation.SwitchAnimation();

        m_CupidRole.gameObject.SetActive(true);

        m_cupidPosition = Vector3.zero;
        m_cupidRotation = Vector3.zero;
        m_cupidScale = Vector3.one;

        // The telescope starts hidden, and its set is kept so that animations and SwitchCupidAnim
        // can toggle it.
        m_CupidRole.Dress.AddDressItem("cupid_weapon_telescope", delegate (CocoDressItemModelSet set) {
            set.IsActive = false;
            m_modelSet = set;
        });

        // The quiver set is kept so that CheckArrow can show it only when one of three weapons is
        // dressed.
        m_CupidRole.Dress.AddDressItem("cupid_weapon_quiver", delegate (CocoDressItemModelSet set) {
            m_arrowPocket = set;
            CheckArrow();
        });

        m_cloud = CocoLoad.InstantiateOrCreateAssets<GameObject>("cupid_cloud");
        // The cloud's animator is handed to the animation control as its prop animator.
        Animator tCloudAnimator = m_cloud.GetComponent<UnityEngine.Animator>();

        m_cupidAnimControl.SetPropAnimator(tCloudAnimator);

        var cupidLevelControl = Singleton<CupidLevelControl>.GetInstance();
        cupidLevelControl.InitGameItemData(m_CupidRole);
    }

    private void ShowHideTelescope(bool show)
    {
        if (m_modelSet != null)
        {
            m_modelSet.IsActive = show;
        }
    }

    protected override void cleanCharacter()
    {
        base.cleanCharacter();
        // Removes the telescope that initCharacter added.
        m_CupidRole.Dress.RemoveDressItem("cupid_weapon_telescope");
    }

    protected override void initUI()
    {
        if (m_mapUI != null)
        {
            m_mapUI.m_setCuipdPosition = SetCupidPosition;
            m_mapUI.m_resetCuipdPosition = ResetCupidPosition;
            m_mapUI.MissionPopupShowHide = MissionPopupShowHide;
            m_mapUI.InitUI();

            m_mapUI.m_switchCupidAnim = SwitchCupidAnim;

            m_mapUI.m_playCupidLevelAction = PlayLevelUpAnim;

            // The rate-us popup shares the same handler, so when it shows it also moves the cupid
            // and hides the 3D camera.
            GameRateUsPopup.MissionPopupShowHide = MissionPopupShowHide;
        }

        InitCupidDu();
        
        // With a level-up pending, the bar starts from the earlier progress that PlayLevelUpAnim
        // animates from; otherwise it shows the current experience directly.
        Boolean playLevelUp = recordStateModel.PreLevelUp;
        if (!playLevelUp)
        {
            m_mapUI.FreshExpProgress();
        }
        else
        {
            m_mapUI.FreshPreProgress();
        }
    }
    /// <summary>
    /// show marks whether the dress-up panel is open. The idle animation is replayed for that
    /// state, the telescope is hidden, and the cloud moves to y −0.1 or back to 0 over half a
    /// second. On leaving, a sound plays and scene touches stay off until the cupid has rotated
    /// back to zero over 0.3 seconds.
    /// </summary>
    private void SwitchCupidAnim(Boolean show)
    {
        if (m_cupidAnimControl != null)
        {
            m_cupidAnimControl.m_isDUPanel = show;
            m_CupidRole.Animation.Play(m_cupidAnimControl.PlayIdle());

            if (show == false)
            {
                CocoAudio.PlaySound("sound_effect/cupid_sit_on_cloud-3.14");
            }
        }

        if (m_modelSet != null && m_modelSet.IsActive == true)
        {
            m_modelSet.IsActive = false;
        }

        if (show == false)
        {
            //动画播放完毕之前禁止主场景点击
            CocoMainController.Instance.TouchEnable = false;
            LeanTween.rotateLocal(m_CupidRole.gameObject, Vector3.zero, 0.3f).setOnComplete(() =>
            {
                CocoMainController.Instance.TouchEnable = true;
            });
        }

        if (m_cloud != null)
        {
            // Cancelling first stops an earlier cloud move from running alongside the new one.
            LeanTween.cancel(m_cloud);

            float yPos = show ? -0.1f : 0.0f;
            LeanTween.moveY(m_cloud, yPos, 0.5f).setEaseInOutSine();
        }
    }

    protected override void cleanUI()
    {
        base.cleanUI();
        if (m_mapUI != null)
        {
            m_mapUI.CleanUI();
        }
    }

    /// <summary>
    /// InitCupidDu listens on three signals, so the item list rebuilds after dress items are
    /// fetched, after rewarded-video status changes and after store state updates.
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        m_DownSingal.AddListener(OnSceneDown);
        dragGestureSignal.AddListener(OnSceneDrag);
        CocoSignals.cupidLevelUpSignal.AddListener(OnCupidLevelUp);
        GetAllDressItemSIgnal.AddListener(InitCupidDu);
        refreshRvSignal.AddListener(InitCupidDu);
        updateStateSignal.AddListener(InitCupidDu);
    }

    protected override void RemoveListeners()
    {
        // Dispatches the popup removal signal before the listeners are detached.
        m_CloseSignal.Dispatch();

        m_DownSingal.RemoveListener(OnSceneDown);
        dragGestureSignal.RemoveListener(OnSceneDrag);
        CocoSignals.cupidLevelUpSignal.RemoveListener(OnCupidLevelUp);
        GetAllDressItemSIgnal.RemoveListener(InitCupidDu);
        refreshRvSignal.RemoveListener(InitCupidDu);
        updateStateSignal.RemoveListener(InitCupidDu);
        // These static item delegates point at this scene, so they are cleared to stop items
        // calling into it once it is torn down.
        GameCupidDuItem.OnCheckItemDressed = null;
        GameCupidDuItem.OnClickItemAction = null;
        GameCupidDuItem.OnRandomGetHolder = null;
        base.RemoveListeners();
    }

    protected override void OnLoadingFinished()
    {
        base.OnLoadingFinished();
        if (m_GameMapIntroManager != null)
        {
            m_GameMapIntroManager.InitIntroState(m_CupidRole);
        }

        if (m_mapUI != null)
        {
            m_mapUI.SceneLoaded();
        }

        // A pending level-up takes precedence, and the time-bonus box is also considered only when
        // no level-up is queued.
        Boolean playLevelUpSuccess = PlayLevelUpAnim();
        
        if (!playLevelUpSuccess)
        {
            if (recordStateModel.CurTimeCount >= recordStateModel.MaxTimeCount)
            {
                StartCoroutine(m_mapUI.StartShowTimeBounsBox());
            }
            else
            {
                //所以，在PlayLevelUpAnim失败的情况下，才需要AutoOpenMissionPopupOnEnterScene()。
                AutoOpenMissionPopupOnEnterScene();
            }
        }

        specialOfferManager.StartCheckProgress();
    }

    /// <summary>
    /// Only the first queued level-up is played, and the exp-progress coroutine receives
    /// AllDressUnlock to query the unlock state. Returns whether an animation started.
    /// </summary>
    public bool PlayLevelUpAnim()
    {
        if (recordStateModel.CupidLevelUpDatas.Count > 0)
        {
            //动画播放完毕之前禁止主场景点击
            CocoMainController.Instance.TouchEnable = false;
            var tCupidLevelUpData = recordStateModel.CupidLevelUpDatas[0];
            StartCoroutine(m_mapUI.StartPlayExpProgress(tCupidLevelUpData, AllDressUnlock));
            return true;
        }
        return false;
    }

    private void AutoOpenMissionPopupOnEnterScene()
    {
        // The popup opens only when there is a current mission and it is already complete.
        MissionData missionData = Singleton<MissionController>.GetInstance().GetCurMissionData();
        if (missionData != null && missionData.MissionIsComplete() && m_mapUI != null)
        {
            m_mapUI.ShowMissionPopup();
        }
    }
    private void OnCupidLevelUp()
    {
        PlayLevelUpAnim();
    }

    /// <summary>
    /// Moves the cupid to the node's world position, tweened over 0.9 seconds when requested, then
    /// turns it 180 degrees about Y and applies the given scale.
    /// </summary>
    private void SetCupidPosition(Transform node, Vector3 localScale, Boolean needTween = false, Boolean startUpdate = false)
    {
        m_node = node;
        if (m_CupidRole != null)
        {
            if (needTween)
            {
                LeanTween.move(m_CupidRole.gameObject, node.position, 0.9f).setEaseInOutSine();
            }
            else
            {
                m_CupidRole.transform.position = node.position;
            }
            m_CupidRole.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            m_CupidRole.transform.localScale = localScale;
        }
    }

    private void ResetCupidPosition()
    {
        if (m_CupidRole != null)
        {
            m_CupidRole.transform.position = m_cupidPosition;
            m_CupidRole.transform.localRotation = Quaternion.Euler(m_cupidRotation);
            m_CupidRole.transform.localScale = m_cupidScale;
        }
    }

    /// <summary>
    /// Showing the popup hides the 3D camera and hiding it restores the camera. The cupid is moved
    /// only once the first task is complete, but it is always reset on hide.
    /// </summary>
    private void MissionPopupShowHide(Boolean active, Transform node, Vector3 localScale)
    {
        if (active == true)
        {
            if (recordStateModel.IsFirstTaskComplete) //第一关的时候，不执行任务提示框挪位置
            {
                SetCupidPosition(node, localScale);
            }
        }
        else
        {
            ResetCupidPosition();
        }

        if (m_3DCamera != null)
        {
            m_3DCamera.gameObject.SetActive(!active);
        }
    }

    private void InitCupidDu()
    {
        // Skipped entirely while the gift box is playing.
        if (GameMapUI.m_isPlayGiftBox == true)
        {
            return;
        }

        // Static hooks on the item class route every item's dressed checks, clicks and random
        // holders to this scene; RemoveListeners clears them.
        GameCupidDuItem.OnCheckItemDressed = OnCheckItemDressed;
        GameCupidDuItem.OnClickItemAction = OnClickItemAction;
        GameCupidDuItem.OnRandomGetHolder = OnRandomHolder;

        if (m_mapUI != null)
        {
            m_mapUI.InitCupidDu(Singleton<CupidLevelControl>.GetInstance().m_cupidDressList);
        }
    }
    //判断Item是否被装扮

    private Boolean OnCheckItemDressed(String id)
    {
        // Without a cupid, every item reports as not dressed.
        if (m_CupidRole != null)
        {
            return m_CupidRole.Dress.ItemIsDressed(id);
        }

        return false;
    }

    private void OnRandomHolder(GameCupidDuItem item)
    {
        StartCoroutine(m_mapUI.TweenOpenBox(item));
    }

    private bool AllDressUnlock()
    {
        return recordStateModel.UnLockAllItem;
    }

    /// <summary>
    /// When select is false the item is added, otherwise it is removed. In both cases the load
    /// callback reapplies the materials, brow effect and hair material, dispatches the dress signal
    /// and refreshes the quiver.
    /// </summary>
    private void OnClickItemAction(Boolean select, string id)
    {
        if (select == false)
        {
            m_CupidRole.Dress.AddDressItem(id, delegate (CocoDressItemModelSet modelSet) {
                GameDressupData.ReplaceDoubleMaterials(m_CupidRole, GameRoleID.Cupid);
                GameCreateRoleTool.Instance.SetCupidBrowEffect(m_CupidRole);
                HairColorData.Instance.SetCupidBlowMaterial(m_CupidRole);
                dressupItemBtnClickSignal.Dispatch();
                CheckArrow();
                var cupidLevelControl = Singleton<CupidLevelControl>.GetInstance();
                cupidLevelControl.AdjustCupidModelBlendShape(m_CupidRole);
                AddExtendDressItem(id);
            });

            // The effect starts right after the add call and does nothing if GetDressItem does not
            // yet find the item.
            PlayEffect(id);
        }
        else
        {
            m_CupidRole.Dress.RemoveDressItem(id, delegate () {
                GameDressupData.ReplaceDoubleMaterials(m_CupidRole, GameRoleID.Cupid);
                GameCreateRoleTool.Instance.SetCupidBrowEffect(m_CupidRole);
                HairColorData.Instance.SetCupidBlowMaterial(m_CupidRole);
                dressupItemBtnClickSignal.Dispatch();
                CheckArrow();
            });
        }

        // After any dress change the cupid turns back to zero rotation over 0.4 seconds, its blend
        // shapes are adjusted at once and the new-item flag is reset.
        LeanTween.rotateLocal(m_CupidRole.gameObject, Vector3.zero, 0.4f);
        //更新form
        var CupidLevelControl = Singleton<CupidLevelControl>.GetInstance();
        CupidLevelControl.AdjustCupidModelBlendShape(m_CupidRole);
        CupidLevelControl.ResetCupidNewFlag();
    }

    /// <summary>
    /// Two suits bring extra items: suit 006 adds its wings, and suit 007 adds wings and hair. Each
    /// runs the same refresh steps as a normal add.
    /// </summary>
    private void AddExtendDressItem(string id)
    {
        if (id == "cupid_suit_006")
        {
            var wings = new List<string> { "cupid_wings_006" };
            m_CupidRole.Dress.AddDressItem(wings, delegate (List<CocoDressItemModelSet> sets) {
                GameDressupData.ReplaceDoubleMaterials(m_CupidRole, GameRoleID.Cupid);
                GameCreateRoleTool.Instance.SetCupidBrowEffect(m_CupidRole);
                HairColorData.Instance.SetCupidBlowMaterial(m_CupidRole);
                dressupItemBtnClickSignal.Dispatch();
                CheckArrow();
                var cupidLevelControl = Singleton<CupidLevelControl>.GetInstance();
                cupidLevelControl.AdjustCupidModelBlendShape(m_CupidRole);
            });
        }
        else if (id == "cupid_suit_007")
        {
            var item = new List<string> { "cupid_wings_007", "cupid_hair_007" };
            m_CupidRole.Dress.AddDressItem(item, delegate (List<CocoDressItemModelSet> sets) {
                GameDressupData.ReplaceDoubleMaterials(m_CupidRole, GameRoleID.Cupid);
                GameCreateRoleTool.Instance.SetCupidBrowEffect(m_CupidRole);
                HairColorData.Instance.SetCupidBlowMaterial(m_CupidRole);
                dressupItemBtnClickSignal.Dispatch();
                CheckArrow();
                var cupidLevelControl = Singleton<CupidLevelControl>.GetInstance();
                cupidLevelControl.AdjustCupidModelBlendShape(m_CupidRole);
            });
        }
    }

    /// <summary>
    /// The quiver shows when weapon 001, 002 or 006 is dressed and is hidden otherwise; with no
    /// dressed items it stays hidden.
    /// </summary>
    private void CheckArrow()
    {
        if (m_CupidRole == null || m_CupidRole.Dress == null)
        {
            return;
        }

        List<string> allItems;
        var active = false;
        allItems = m_CupidRole.Dress.GetAllDressIds();
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems.Contains("cupid_weapon_001") || allItems.Contains("cupid_weapon_002") || allItems.Contains("cupid_weapon_006"))
            {
                active = true;
                break;
            }
        }

        if (m_arrowPocket != null)
        {
            m_arrowPocket.IsActive = active;
        }
    }

    /// <summary>
    /// Creates a mesh effect on each skinned renderer of the dressed item.
    /// </summary>
    private void PlayEffect(string id)
    {
        var item = m_CupidRole.Dress.GetDressItem(id);
        if (item == null)
        {
            return;
        }
        item.ItemRenderers.ForEach(delegate (SkinnedMeshRenderer smr) {
            TallenorSkinnedMeshEffect.Create(smr);
        });
    }

    #endregion

    private void ShowCupidUI()
    {
        if (m_mapUI != null)
        {
            m_mapUI.ShowReached();
        }
    }

    #region ButtonClick
    /// <summary>
    /// GiftProgress opens the time-bonus box only when the time count has reached its maximum; any
    /// other name goes to the base handler.
    /// </summary>
    protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
    {
        switch (pButtonName)
        {
            case "Debug_MissionDifficult":
                MissionDifficultTestPopup.Show();
                break;
            case "Shop":
                CocoMainController.Instance.ShowMainStorePopup(button.transform.position, TallenorStoreID.FullVersion);
                break;
            case "GiftProgress":
                if (recordStateModel.CurTimeCount >= recordStateModel.MaxTimeCount) {
                    StartCoroutine(m_mapUI.StartShowTimeBounsBox());
                }
                break;
            default:
                base.OnButtonClickWithButtonName(button, pButtonName);
                break;
        }
    }

    /// <summary>
    /// While the map UI's cupid tween flag is set, records whether the press hit any UI collider,
    /// stopping at the first hit.
    /// </summary>
    private void OnSceneDown(FingerDownEvent downEvent)
    {
        if (m_mapUI.m_cupidTweenShow == true)
        {
            foreach (var collider in m_UIColliders)
            {
                isUGUITouched = CCCollider.IsTouchCollider(CocoMainController.UICamera, collider);
                if (isUGUITouched == true)
                {
                    break;
                }
            }
        }
    }

    private void OnSceneDrag(DragGesture pDragGesture)
    {
        if (m_mapUI.m_cupidTweenShow == true)
        {
            switch (pDragGesture.Phase)
            {
                case ContinuousGesturePhase.Started:
                    // A drag start checks only the first UI collider.
                    isUGUITouched = CCCollider.IsTouchCollider(CocoMainController.UICamera, m_UIColliders[0]);
                    break;
                case ContinuousGesturePhase.Updated:
                    if (isUGUITouched == false)
                    {
                        if (LeanTween.isTweening(m_CupidRole.gameObject) == false)
                        {
                            // Skipped while a tween moves the cupid. A 20 pixel drag to the right
                            // rotates it by −10 degrees about Y.
                            m_CupidRole.transform.Rotate(0, -pDragGesture.DeltaMove.x * 0.5f, 0);
                        }
                    }
                    break;
                case ContinuousGesturePhase.Ended:
                    isUGUITouched = false;
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Back first closes the reached view if it is enabled. Otherwise it closes an open dress-up
    /// view by dispatching the equipment button click, and only then falls back to the base
    /// behaviour.
    /// </summary>
    protected override void OnBackButtonClick()
    {
        if (m_mapUI.showReachedEnable)
        {
            m_mapUI.OnReachedButtonClick();
            return;
        }
        if (m_mapUI.TweenDuIsShow)
        {
            uiButtonClickSignal.Dispatch(equitpmentButton);
        }
        else
        {
            base.OnBackButtonClick();
        }
    }
    #endregion
}
