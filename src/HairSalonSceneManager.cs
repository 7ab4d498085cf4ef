/*
 * Runs the hair salon scene on top of a generic scene base by overriding its lifecycle hooks. The
 * role is set up with a makeup animator and animation data, and the injected gesture and makeup
 * signals are wired to handlers here. A category click stops any running action on the role, turns
 * it to face forward and moves it to a near or far position. A drag rotates the role about Y
 * unless the finger went down on one of the listed UI colliders. Start forces multi-touch on, and
 * PlayEnd puts back the saved setting and clears the salon control.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using Game;

public class HairSalonSceneManager : GameGenericSceneBase
{
    /// <summary>
    /// Taken from this GameObject in initCharacter and given the role body there; PlayEnd calls
    /// Clear on it, so it must be set before the scene ends.
    /// </summary>
    private HairSalonNewControl m_HairSalonControl;

    [SerializeField]
    private MakeupEffectControl m_EffectControl;

    /// <summary>
    /// Holds the multi-touch setting from before Start forced it on, so PlayEnd can write it back.
    /// </summary>
    private bool _multiTouchEnabled;

    [SerializeField]
    private bool m_IsDebug;

    [Inject]
    public DownEventSignal m_DownSingal { get; set; }

    [Inject]
    public DragGestureSignal dragGestureSignal { get; set; }
    [Inject]
    public PinchGestureSignal pinchGestureSignal { get; set; }

    [Inject]
    public MakeupCategoryClickSignal makeupCategoryBtnClickSignal { get; set; }
    [Inject]
    public MakeupItemClickSignal makeupItemClickSignal { get; set; }

    [SerializeField]
    private bool tempIsGirl = true;

    public CocoRoleEntity CurRole {
        get
        {
            return m_CurRole;
        }
    }

    protected override void Start ()
    {
        base.Start ();
        // Saved before the overwrite on the next line; reading it afterwards would always store
        // true.
        _multiTouchEnabled = Input.multiTouchEnabled;
        Input.multiTouchEnabled = true;
    }

    #region implements

    private List<CocoDressItemModelSet> m_dressItemList;

    /// <summary>
    /// The order matters here: CurAniData must be assigned and handed to the animation before Play
    /// reads its standby data, and PlayCharacterAnimation and OpenEye also rely on it being set.
    /// </summary>
    protected override void initCharacter()
    {
        base.initCharacter();

        MakeupRoleData.Instance.InitMakeupRoleData();

        m_CurRole.gameObject.SetActive(true);
        // Always uses the girl near position, whatever the role's gender; ZoomCameraToCharacter
        // picks by gender later.
        m_CurRole.transform.localPosition = m_CameraNearPos;
        string controllerName = "MakeupGirlCharacterController";
        m_CurRole.Animation.SetAnimatorController(controllerName);
        CurAniData = new MakeupAnimationData(true);
        m_CurRole.Animation.SetAnimationData(CurAniData);


        m_CurRole.Animation.Play(CurAniData.m_StandbyData);
        // Auto switching starts on; PlayCharacterAnimation turns it off for Eyelash, Eyeline and
        // Eyeshadow and back on when they end.
        m_CurRole.Animation.SetAutoSwithEnable(true);

        m_HairSalonControl = GetComponent<HairSalonNewControl>();
        m_HairSalonControl.Init(m_CurRole.Body);
        GameCreateRoleTool.Instance.SetHairMorph(m_CurRole);
        GameCreateRoleTool.Instance.SetNecklaceMorph(m_CurRole);
    }
    protected override void cleanCharacter()
    {
        base.cleanCharacter();
        //clean clothes
        if (m_dressItemList == null || m_dressItemList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_dressItemList.Count; ++i)
        {
            m_dressItemList[i].IsActive = true;
        }
        m_dressItemList.Clear();
        GameCreateRoleTool.Instance.SetHatActive(m_CurRole, true);
        GameCreateRoleTool.Instance.SetGlassesActive(m_CurRole, true);
    }

    protected override void initUI()
    {
        base.initUI();

        GetComponent<HairSalonUIControl>().Init();
        // The item-click listener is added here rather than in AddListeners, but RemoveListeners
        // still removes it along with the others.
        makeupItemClickSignal.AddListener(OnMakeupItemClick);
    }
    protected override void cleanUI()
    {
        base.cleanUI();

        // Resets the level control's category for the current scene and role ID when the UI is
        // torn down.
        Singleton<CupidLevelControl>.GetInstance().ResetCategoryBySceneType(gameGlobalData.CurSceneID, gameGlobalData.CurGameRoleId);
    }


    #endregion
    /// <summary>
    /// Repeats the control and UI setup from initCharacter and initUI, without the animation setup.
    /// </summary>
    private void init()
    {
        m_HairSalonControl = GetComponent<HairSalonNewControl>();
        m_HairSalonControl.Init(m_CurRole.Body);
        GetComponent<HairSalonUIControl>().Init();
    }


    #region Listen
    protected override void AddListeners()
    {
        base.AddListeners();

        m_DownSingal.AddListener(OnSceneDown);
        dragGestureSignal.AddListener(OnSceneDrag);
        pinchGestureSignal.AddListener(OnScenePinch);
        makeupCategoryBtnClickSignal.AddListener(OnMakeupCategoryClick);
    }
    protected override void RemoveListeners()
    {
        // Removes all five handlers, including the one added in initUI, and calls the base last,
        // the reverse of AddListeners.
        m_DownSingal.RemoveListener(OnSceneDown);
        dragGestureSignal.RemoveListener(OnSceneDrag);
        pinchGestureSignal.RemoveListener(OnScenePinch);
        makeupCategoryBtnClickSignal.RemoveListener(OnMakeupCategoryClick);
        makeupItemClickSignal.RemoveListener(OnMakeupItemClick);
        base.RemoveListeners();
    }
    #endregion

    #region  流程control

    protected override void PlayEnd()
    {
        base.PlayEnd();

        if (_GlassesObject != null)
        {
            _GlassesObject.SetActive(true);
        }

        // Restores the value saved in Start so multi-touch does not stay forced on after this
        // scene.
        Input.multiTouchEnabled = _multiTouchEnabled;

        m_MainController.popManager.CloseAllModals();

        if (HideGO != null)
        {
            HideGO.gameObject.SetActive(true);
        }
        m_HairSalonControl.Clear();
    }

    protected override void OnLoadingFinished()
    {
        base.OnLoadingFinished();
    }

    #endregion

    #region UI touch
    /// <summary>
    /// Colliders checked on finger down; touching any of them stops the following drag from
    /// rotating the role.
    /// </summary>
    [SerializeField]
    private Collider[] m_UIColliders;
    private bool isUGUITouched = false;

    /// <summary>
    /// Each collider is tested in turn against the UI camera, and the loop stops at the first hit.
    /// With no hit, the flag ends false. With an empty array, the flag keeps its last value, which
    /// the drag's Ended phase resets to false.
    /// </summary>
    private void OnSceneDown(FingerDownEvent downEvent)
    {
        foreach (Collider pCollider in m_UIColliders)
        {
            isUGUITouched = CCCollider.IsTouchCollider(CocoMainController.UICamera, pCollider);
            if (isUGUITouched) break;
        }
    }

    #endregion
    #region Drag, Pinch and Rotate
    /// <summary>
    /// On Updated, turns the role about its Y axis by minus half the horizontal move; for example,
    /// DeltaMove.x of 40 gives a -20 degree turn. Rotation is skipped while any LeanTween runs on
    /// the role, such as the face-forward tween.
    /// </summary>
    private void OnSceneDrag(DragGesture pDragGesture)
    {
        switch (pDragGesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                {
                    break;
                }
                
            case ContinuousGesturePhase.Updated:
                {
                    if (!isUGUITouched)
                    {
                        if (!LeanTween.isTweening(m_CurRole.gameObject))
                        {
                            m_CurRole.transform.Rotate(0, -pDragGesture.DeltaMove.x * 0.5f, 0);
                        }
                    }
                    break;
                }
            case ContinuousGesturePhase.Ended:
                {
                    isUGUITouched = false;
                    break;
                }
        }
    }
    #endregion

    /// <summary>
    /// The girl near and far values are equal, as are the two boy values, so the zoomIn flag does
    /// not change the target for a given gender.
    /// </summary>
    private Vector3 m_CameraNearPos = new Vector3(0.04f, -1.05f, -0.65f);
    private Vector3 m_CameraFarPos = new Vector3(0.04f, -1.05f, -0.65f);
    private Vector3 m_BoyCameraNearPos = new Vector3(0.08f, -1.13f, -0.77f);
    private Vector3 m_BoyCameraFarPos = new Vector3(0.08f, -1.13f, -0.77f);

    /// <summary>
    /// Selects the near position by gender; ZoomCameraToCharacter makes the same choice inline.
    /// </summary>
    private Vector3 _NearPos{
        get{
            return gameGlobalData.CurRoleIsGirl?m_CameraNearPos:m_BoyCameraNearPos;
        }
    }
    private Vector3 _FarPos{
        get{
            return gameGlobalData.CurRoleIsGirl?m_CameraFarPos:m_BoyCameraFarPos;
        }
    }

    private float m_PinchOffset = -0.001f;

    private void OnScenePinch(PinchGesture pPinchGesture)
    {
        
    }

    /// <summary>
    /// Built on first read. Categories in this list keep the role at the far position, and all
    /// others zoom in.
    /// </summary>
    private List<TallenorMakeupCategory> _farCameraCategory;
    public List<TallenorMakeupCategory> farCameraCategory
    {
        get{
            if (_farCameraCategory == null)
            {
                _farCameraCategory = new List<TallenorMakeupCategory>
                {
                    TallenorMakeupCategory.Accessories, 
                    TallenorMakeupCategory.Accessories_Boy,
                    TallenorMakeupCategory.Hair,
                    TallenorMakeupCategory.Hair_Boy,
                    TallenorMakeupCategory.BoyHairColor,
                    TallenorMakeupCategory.GirlHairColor,
                    TallenorMakeupCategory.BoyHat,
                    TallenorMakeupCategory.GirlHat,
                    TallenorMakeupCategory.GirlNecklace,
                    TallenorMakeupCategory.GirlEarring
                };
            }
            return _farCameraCategory;
        }
    }

    #region 切换button处理
    /// <summary>
    /// For example, Hair is in the list, so zoomIn is false and the role goes to the far position,
    /// while Lipstick is not, so it goes near; the category is stored only after the move starts.
    /// </summary>
    private void OnMakeupCategoryClick(MakeupCategoryButton pButton)
    {
        CameraCharacter(!farCameraCategory.Contains(pButton.CategoryData.Category), pButton.CategoryData.Category);

        m_category = pButton.CategoryData.Category;
    }

    private void OnMakeupItemClick(MakeupItemButton itemButton)
    {
        //任务的avatar选哪里来 就去picture生成哪
        Singleton<MissionController>.GetInstance().GetCurMissionData().shouldGrabAvatar = true;

        // Passes the item ID with false; shouldGrabAvatar is set on the current mission first.
        OnClickMissionItem(itemButton.MakeupItemData.ID, false);
        
    }
    /// <summary>
    /// Waits one second, then clears the closing-eye state and plays the open-eyes clip.
    /// </summary>
    private IEnumerator OpenEye()
    {
        yield return new WaitForSeconds(1f);

        CurAniData.SetClosingEyeState(false);
        m_CurRole.Animation.Play(CurAniData.CA_Makeup_OpenEyes);
    }

    protected override void OnButtonClickWithButtonId(CocoUINormalButton button, TallenorUIButtonID buttonID)
    {
        if(buttonID == TallenorUIButtonID.Common_Complete){

        }

        base.OnButtonClickWithButtonId(button, buttonID);
    }
    #endregion

    #region character camera action
    MakeupAnimationData CurAniData;
    SkinnedMeshRenderer HideGO; 

    GameObject _GlassesObject;

    TallenorMakeupCategory m_category;
    Coroutine m_enumerator;
    /// <summary>
    /// Call once with OnStart true when a category begins and once with false when it ends, so each
    /// change is undone. Face categories hold face_standby with switching disabled. Eyelash plays
    /// face_stop with auto switching off. Eyeline and Eyeshadow close the eyes. Any other category
    /// does nothing either way.
    /// </summary>
    public void PlayCharacterAnimation(ZenmeNia.TallenorMakeupCategory _category, bool OnStart)
    {
        if (OnStart)
        {
            switch (_category)
            {
                    case ZenmeNia.TallenorMakeupCategory.Eyebrow:
                    case ZenmeNia.TallenorMakeupCategory.Eyecolor:
                    case ZenmeNia.TallenorMakeupCategory.Lipgloss:
                    case ZenmeNia.TallenorMakeupCategory.Lipstick:
                    case ZenmeNia.TallenorMakeupCategory.Cheek:
                    case ZenmeNia.TallenorMakeupCategory.Painting:
                    
                    // Plays face_standby only if base layer 0 is not already in it, so the clip is
                    // not restarted on each call.
                    if (!m_CurRole.Animation.animator.GetCurrentAnimatorStateInfo(0).IsName("face_standby"))
                        m_CurRole.Animation.Play("face_standby");
                    CurAniData.SetEnableSwitch(false);
                    break;

                case ZenmeNia.TallenorMakeupCategory.Eyelash:
                    m_CurRole.Animation.Play("face_stop");
                    m_CurRole.Animation.SetAutoSwithEnable(false);
                    break;
                case ZenmeNia.TallenorMakeupCategory.Eyeline:
                case ZenmeNia.TallenorMakeupCategory.Eyeshadow:
                    close = true;
                    m_CurRole.Animation.Play("face_close_eye");
                    m_CurRole.Animation.SetAutoSwithEnable(false);
                    break;
            }
        }
        else
        {
            switch (_category)
            {
                case ZenmeNia.TallenorMakeupCategory.Eyebrow:
                case ZenmeNia.TallenorMakeupCategory.Eyecolor:
                case ZenmeNia.TallenorMakeupCategory.Lipgloss:
                case ZenmeNia.TallenorMakeupCategory.Lipstick:
                case ZenmeNia.TallenorMakeupCategory.Cheek:
                case ZenmeNia.TallenorMakeupCategory.Painting:
                    CurAniData.SetEnableSwitch(true);
                    break;

                case ZenmeNia.TallenorMakeupCategory.Eyelash:
                    m_CurRole.Animation.SwitchAnimation();
                    m_CurRole.Animation.SetAutoSwithEnable(true);
                    break;
                case ZenmeNia.TallenorMakeupCategory.Eyeline:
                case ZenmeNia.TallenorMakeupCategory.Eyeshadow:
                    // Opens the eyes only after a matching close, and clears the flag, so a second
                    // end call does not replay face_open_eye.
                    if (close)
                    {
                        close = false;

                        m_CurRole.Animation.Play("face_open_eye");
                    }    
                    m_CurRole.Animation.SetAutoSwithEnable(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Set when Eyeline or Eyeshadow closes the eyes, and read and cleared when either one ends.
    /// </summary>
    private bool close;
    /// <summary>
    /// Stops any CCAction on the role before starting the rotate and move tweens, so an earlier
    /// action does not fight them.
    /// </summary>
    public void CameraCharacter(bool zoomIn, TallenorMakeupCategory category)
    {
        CCAction.Stop(m_CurRole.gameObject);
        MakeCharacterFaceToCamera(category);
        ZoomCameraToCharacter(zoomIn);
    }

    public void MakeCharacterFaceToCamera(TallenorMakeupCategory category)
    {
        // Hair color categories leave the role's current rotation as the user set it.
        if (category == TallenorMakeupCategory.BoyHairColor || category == TallenorMakeupCategory.GirlHairColor)
        {
            return;
        }
        // Turns the role back to Y = 0 over 0.3 seconds; while this runs, OnSceneDrag does not
        // rotate the role.
        LeanTween.rotateY(m_CurRole.gameObject, 0, 0.3f).setEase(LeanTweenType.easeOutQuad);
    }


    public void ZoomCameraToCharacter(bool zoomIn)
    {
        Transform trans = m_CurRole.transform;
        Vector3 pos;
        if (gameGlobalData.CurRoleIsGirl)
        {
            pos = zoomIn ? m_CameraNearPos : m_CameraFarPos;
        }
        else
        {
            pos = zoomIn ? m_BoyCameraNearPos : m_BoyCameraFarPos;
        }

        // The tween time is the distance divided by 0.5, so the role moves at 0.5 units per
        // second; a distance of 0.2 takes 0.4 seconds.
        var dist = Vector3.Distance(pos, trans.localPosition);

        // Distances of 0.01 or less skip the tween, so the role is left where it is.
        if (dist > 0.01f)
        {
            LeanTween.moveLocal(trans.gameObject, pos, dist / 0.5f)
                .setEase(LeanTweenType.easeOutQuad);
        }

    }
    #endregion

    /// <summary>
    /// Default textures that Clean copies back onto the head and eyelash renderers.
    /// </summary>
    [SerializeField]
    protected Texture2D m_HeadTexture;

    [SerializeField]
    protected Texture2D m_HeadDetailLayerGirl, m_HeadDetailLayerBoy;

    [SerializeField]
    protected Texture2D m_HeadUV2;

    [SerializeField]
    protected Texture2D m_EyelashTexture;


    /// <summary>
    /// Puts back the head main texture, the gender's detail layer (_LayerTex1) and the UV2 layer
    /// (_LayerTex2), then the eyelash main texture. Each gets a fresh copy, so later painting
    /// changes the copy, not the serialized asset.
    /// </summary>
    public void Clean(){
        var headRender = m_CurRole.Body.GetRenderer(CocoRoleRendererID.Head).gameObject;
        ResetTexture(m_HeadTexture, headRender, "_MainTex");
        var texture = gameGlobalData.CurRoleIsGirl ? m_HeadDetailLayerGirl : m_HeadDetailLayerBoy;
        ResetTexture(texture, headRender, "_LayerTex1");
        ResetTexture(m_HeadUV2, headRender, "_LayerTex2");

        var eyelashRender = m_CurRole.Body.GetRenderer(CocoRoleRendererID.Eyelash).gameObject;
        ResetTexture(m_EyelashTexture, eyelashRender);
    }

    private void RePaint()
    {
        // Paints each makeup entry of the current mission's main entity through the salon control,
        // in list order.
        var role = Singleton<MissionController>.GetInstance().GetCurMissionData().GetMainEntity();
        var makeupList = role.makeupData;
        makeupList.ForEach(delegate (GameCharacterMakeupData data)
            {
                m_HairSalonControl.Paint(data);
            });
    }

    /// <summary>
    /// Does nothing when the default is null. Otherwise it copies the pixels into a new ARGB32
    /// texture of the same size with no mipmaps; GetPixels32 needs the source to be readable.
    /// Reading smr.material gives that renderer its own material instance. A null or empty layer
    /// sets mainTexture, and any other value is used as the shader property name.
    /// </summary>
    private void ResetTexture(Texture2D _DefaultTexture, GameObject _targetGO, string layer = null)
    {
        if (_DefaultTexture != null)
        {
            Texture2D textureCopy = new Texture2D(_DefaultTexture.width, _DefaultTexture.height, TextureFormat.ARGB32, false);
            textureCopy.SetPixels32(_DefaultTexture.GetPixels32());
            textureCopy.Apply();

            // Uses the first SkinnedMeshRenderer found on the target or its children.
            SkinnedMeshRenderer smr = _targetGO.GetComponentInChildren<SkinnedMeshRenderer>();
            if(string.IsNullOrEmpty(layer)){
                smr.material.mainTexture = textureCopy;
            }else{
                smr.material.SetTexture(layer, textureCopy);
            }
        }
    }

    protected override void OnBackButtonClick()
    {
        base.OnBackButtonClick();
    }

    [SerializeField]
    private UnityEngine.UI.Image m_BackButtonImage;
    [SerializeField]
    private TallenorUITweenScaleButton m_Vbutton;

    private void PlayVButtonPop()
    {
        // Plays the scale tween on the serialized V button.
        m_Vbutton.PlayTweenScale();
    }

    protected override void SceneComplete()
    {
        // The base completion runs before the count update below.
        base.SceneComplete();
        // Adds one to the hair salon's stored count on each completion.
        var count = recordStateModel.GetInt(TallenorSceneID.Hair.ToString());
        recordStateModel.SetData(TallenorSceneID.Hair.ToString(),count + 1 );
    }
}
