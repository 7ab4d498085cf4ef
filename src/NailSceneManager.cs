/*
 * Runs the nail-decorating scene on top of the generic scene base. While registered it turns
 * multi-touch off, then restores the earlier setting. It prepares the current role with a nail
 * animator, hides some of its dress items and attaches a separate hand model tinted with the
 * role's stored skin-color setting. A NailRoleEntity built in initCharacter supplies the nail
 * control used by the guide and by NailUIControl, so initUI depends on character setup having run.
 * Nail set and clean signals are forwarded to the base mission-item handler, and the TakePhoto
 * button drives the camera move, flash effect and TakePhotoPopup.
 */
using ZenmeNia;
using Game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NailSceneManager : GameGenericSceneBase
{
    private Camera mainCamera;


    #region[Dependency Injection]
    [Inject]
    public GameGlobalData globalData { get; set; }

    [Inject]
    public NailShapeMoveSetSignal SetSignal { get; set; }

    [Inject]
    public NailCleanSignal cleanSignal { get; set; }
    #endregion


    #region [Unity LifeCircle Method]
    protected override void OnRegister()
    {
        base.OnRegister();
        // Saves the current multi-touch setting so OnUnRegister can put it back; the scene runs
        // with single touch only while registered.
        recordTap = Input.multiTouchEnabled;
        Input.multiTouchEnabled = false;
    }

    protected override void OnUnRegister()
    {
        base.OnUnRegister();
        Input.multiTouchEnabled = recordTap;
    }
    #endregion


    #region [Signal Methods]
    protected override void AddListeners()
    {
        base.AddListeners();
        SetSignal.AddListener(OnNailSetSignal);
        cleanSignal.AddListener(OnNailCleanSignal);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SetSignal.RemoveListener(OnNailSetSignal);
        cleanSignal.RemoveListener(OnNailCleanSignal);
    }
    #endregion


    #region[Load Character]
    protected override void initCharacter()
    {
        globalData.nailReleaseCategory = 0;
        base.initCharacter();

        m_CurRole.gameObject.SetActive(true);
        m_CurRole.Animation.SetAutoSwithEnable(false);
        m_CurRole.Animation.SetAnimatorController("nail_animator");

        roleEntity = new NailRoleEntity();
        // The entity takes the role and the serialized bracelets collider root; its NailControl is
        // later handed to the guide and to NailUIControl.
        roleEntity.Init(m_CurRole, braceletsColliderRoot);

        HideSomeDress();
        // Passing true lets GetComponentInChildren also find an inactive NailGuideControl, so the
        // guide is initialised even while hidden.
        this.GetComponentInChildren<NailGuideControl>(true).InitGuide(roleEntity.NailControl.ColliderControl);
        AddHand();
    }

    protected override void cleanCharacter()
    {
        // Restores the hidden dress before the entity and extra hand go away; roleEntity is
        // nulled, so a repeated clean skips the entity step.
        ResumeSomeDress();
        if (nailHand != null)
        {
            GameObject.Destroy(nailHand);
        }
        if (roleEntity != null)
        {
            roleEntity.Clear();
            roleEntity = null;
        }

        base.cleanCharacter();
    }
    #endregion


    private void HideSomeDress()
    {
        // Collects the items currently worn in each listed category so exactly those can be
        // re-enabled later; a category that returns null adds nothing.
        needHideDress = new List<List<CocoDressItemModelSet>>();
        string[] hideCategorys = new string[] { "basic", "jacket", "accessories" };
        foreach (string category in hideCategorys)
        {
            var dress = m_CurRole.Dress.GetDressItemsByCategory(category);
            if (dress != null)
                needHideDress.Add(dress);
        }
        foreach (var item in needHideDress)
        {
            foreach (var suit in item)
            {
                suit.IsActive = false;
            }
        }

        // The body and the role's own hand item are hidden too, with the hand item kept in Hand so
        // it can be turned back on.
        m_CurRole.Dress.SetDressItemsActive("girl_body", false);
        Hand = m_CurRole.Dress.GetDressItem("hand");
        if (Hand != null)
            Hand.IsActive = false;
    }

    private void ResumeSomeDress()
    {
        // Returns early when nothing is hidden, so a call before HideSomeDress, or a second call
        // after the list is cleared below, does nothing.
        if (needHideDress == null) return;

        foreach (var item in needHideDress)
        {
            foreach (var suit in item)
            {
                suit.IsActive = true;
            }
        }
        needHideDress = null;

        m_CurRole.Dress.SetDressItemsActive("girl_body", true);
        if (Hand != null)
            Hand.IsActive = true;
        Hand = null;
    }


    #region [View Related]
    protected override void initScene()
    {
        base.initScene();
        mainCamera = Camera.main;
        mainCamera.transform.localPosition = new Vector3(-0.005f, 0.75f, 0.33f);
    }

    protected override void initUI()
    {
        base.initUI();
        // Uses the roleEntity created in initCharacter.
        GetComponent<NailUIControl>().Init(m_CurRole, roleEntity.NailControl);
    }

    protected override void cleanUI()
    {
        base.cleanUI();
        Singleton<CupidLevelControl>.GetInstance().ResetCategoryBySceneType(gameGlobalData.CurSceneID, gameGlobalData.CurGameRoleId);
    }
    #endregion


    #region EditorHide
    private void AddHand()
    {
        // The hand prefab is created under the role and rebound to the role's model bones before
        // it is tinted.
        nailHand = CocoLoad.Instantiate("hand_001", m_CurRole.transform);
        m_CurRole.Dress.RebindModelBone(nailHand);
        var hand_002_renderer = nailHand.GetComponentInChildren<SkinnedMeshRenderer>();

        GameRoleDB curGameRole = Singleton<MissionController>.GetInstance().GetCurMissionData().GetMainEntity();
        // Picks the girl or boy skin-color category from the main entity's role id, then applies
        // that entry's stored index to the hand renderer; without such an entry the hand keeps the
        // prefab's color.
        HomeCategory tCategory = RoleUtils.IsGirl(curGameRole.roleID) ? HomeCategory.Girl_SkinColor : HomeCategory.Boy_SkinColor;
        var homeCfgs = curGameRole.homeData.Find(item => item.category == tCategory);
        if (homeCfgs != null)
        {
            HomeCategoryExtend.SetRenderColor(homeCfgs.category, hand_002_renderer, homeCfgs.index);
        }
    }

    /// <summary>
    /// Spawns a prefab on the UI canvas at the UI position converted from a scene position, then
    /// plays a sound, by default the button click.
    /// </summary>
    public static void PlayParticle(Vector3 pos, string prefabs, CocoAudioID audio = CocoAudioID.Button_Click_01)
    {
        var temp = CocoLoad.Instantiate(prefabs, CocoMainController.Canvas_UI.transform);
        temp.transform.position = CCTool.GetSceneToUIWorldPos(pos);
        CocoAudio.PlaySound(audio);
    }

    protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
    {
        if (pButtonName.Equals("TakePhoto"))
        {
            // Touch stays disabled through the camera move and the 0.2-second wait in TakePhoto,
            // which re-enables it after showing the popup. The base handler still runs for every
            // button, this one included.
            m_MainController.TouchEnable = false;
            GetComponent<NailUIControl>().MoveToTakePhotoPos(() =>
            {
                StartCoroutine(TakePhoto());
            });
        }
        base.OnButtonClickWithButtonName(button, pButtonName);
    }

    IEnumerator TakePhoto()
    {
        // The popup appears 0.2 seconds after the effect starts, and showing it is what captures
        // the screenshot.
        takeEffect.Play();
        yield return new WaitForSeconds(0.2f);
        takePhotoPopup.ShowPopup();
        m_MainController.TouchEnable = true;
    }

    private void OnNailSetSignal(string id)
    {
        OnClickMissionItem(id, false);
    }

    private void OnNailCleanSignal()
    {

        // Clean reuses the mission-item handler with an empty id instead of a nail id.
        OnClickMissionItem(string.Empty, false);
    }
    #endregion


    //..[Component List]
    [SerializeField]
    private Transform braceletsColliderRoot;

    private NailRoleEntity roleEntity;

    /// <summary>
    /// Null whenever nothing is hidden, which ResumeSomeDress checks.
    /// </summary>
    private List<List<CocoDressItemModelSet>> needHideDress = null;

    /// <summary>
    /// The role's own hand dress item, hidden while the nail hand is attached.
    /// </summary>
    CocoDressItemModelSet Hand;

    [SerializeField]
    private ParticleSystem takeEffect;

    [SerializeField]
    private TakePhotoPopup takePhotoPopup;

    /// <summary>
    /// Multi-touch setting from before registration.
    /// </summary>
    private bool recordTap;

    [SerializeField]
    private bool m_IsDebug;
    private GameObject nailHand;
}
