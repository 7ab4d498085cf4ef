/*
 * Builds and drives the spa character: Init creates a temporary role from the current mission's
 * main entity, dresses it, swaps the head shader and starts the standby animation, then sets up
 * two paint kits on the head. The main kit's canvas layers are pre-filled, one per spa step, with
 * pimple stamps and full-canvas mask textures; the Init* tool methods then switch that kit to
 * erase mode on a chosen layer, so the player wipes each layer away. Pimple progress is kept in
 * two index lists here, and pouch progress in SpaData. Init must run before any other method,
 * because every tool method uses the kits and the brush it creates.
 */
using Game;
using ZenmeNia;
using System.Collections.Generic;
using UnityEngine;
using TabTale;

public class SpaCharacterControl : GameView
{
    /// <summary>
    /// Temporary role created in InitCharacter; stays null until Init is called.
    /// </summary>
    CocoRoleEntity role;

    private SpaData m_SpaData;
    private CocoMakeupBrush m_RoundBrush;

    [HideInInspector]
    public CCCharacterAnimation spaAnimtion;

    /// <summary>
    /// Created empty in Init; nothing in this class adds to it.
    /// </summary>
    public List<SpaCategory> finishList;


    [SerializeField]
    private Transform[] tipTrans;

    private CocoMakeupPaintKit m_MainPaintKit;
    private CocoMakeupPaintKit m_DetailPaintKit;

    private MeshCollider m_HeadCollider;

    [SerializeField]
    private SpaGuide m_PimpleGuide;
    [SerializeField]
    private SpaGuide m_PouchGuide;
    /// <summary>
    /// Zero position and rotation given to the role under this view; FaceToCamera rotates back to
    /// the same zero angles.
    /// </summary>
    Vector3 localPosition = new Vector3(0f, 0f, 0f);
    Vector3 oriEulerAngles = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Five local positions, one per tip transform, used when the face size index is 0; headPos_1
    /// to headPos_5 serve indices 1 to 5.
    /// </summary>
    Vector3[] headPos_0= {
        new Vector3(-120F,-40f,0),
        new Vector3(4f,-20f,0),
        new Vector3(65f,28f,0),
        new Vector3(-181f,13f,0),
        new Vector3(-35.5f,178f,0)
    };
    Vector3[] headPos_1 = {
        new Vector3(-127F,-48f,0),
        new Vector3(4f,-20f,0),
        new Vector3(72f,40f,0),
        new Vector3(-185f,13f,0),
        new Vector3(-35.5f,178f,0)
    };
    Vector3[] headPos_2 = {
        new Vector3(-123F,-44f,0),
        new Vector3(4f,-20f,0),
        new Vector3(67f,27f,0),
        new Vector3(-185f,13f,0),
        new Vector3(-35.5f,168f,0)
    };
    Vector3[] headPos_3 = {
        new Vector3(-123F,-44f,0),
        new Vector3(4f,-20f,0),
        new Vector3(67f,27f,0),
        new Vector3(-185f,13f,0),
        new Vector3(-35.5f,168f,0)
    };
    Vector3[] headPos_4 = {
        new Vector3(-128F,-39f,0),
        new Vector3(4f,-20f,0),
        new Vector3(67f,27f,0),
        new Vector3(-185f,13f,0),
        new Vector3(-35.5f,168f,0)
    };
    Vector3[] headPos_5 = {
        new Vector3(-123F,-37f,0),
        new Vector3(0f,-14f,0),
        new Vector3(65f,29f,0),
        new Vector3(-180f,17f,0),
        new Vector3(-35.5f,167f,0)
    };

    [Inject]
    public CocoRoleControl roleControl { get; set; }

    [Inject]
    public GameGlobalData gameGlobalData { get; set; }

    public CocoRoleEntity Character
    {
        get
        {
            return role;
        }
    }

    /// <summary>
    /// The brush texture is wrapped in m_RoundBrush and then unloaded. m_RoundBrush is the single
    /// brush object shared by InitCleaner, InitPimple, InitConcealer and InitPouch, so a size set
    /// by one tool carries over to the next.
    /// </summary>
    public void Init(string name, GameRoleID roldID)
    {
        m_SpaData = SpaData.Instance;
        finishList = new List<SpaCategory>();
        InitCharacter(name, roldID);
        Texture2D brush = Resources.Load<Texture2D>("brush/brush");
        m_RoundBrush = new CocoMakeupBrush(brush);
        Resources.UnloadAsset(brush);
    }

    /// <summary>
    /// Order matters: makeup and home data must be applied before the face size is read, and the
    /// paint kits are built last, after the head material has been switched to the SPA shader they
    /// paint into.
    /// </summary>
    private void InitCharacter(string charName, GameRoleID roldID)
    {
        role = roleControl.CreateTempRole(gameGlobalData.GetRoleConfigID(roldID), charName);
        role.Dress.SetDressItemsActiveByCategory("girl_hair", false);
        role.Dress.SetDressItemsActiveByCategory("girl_top", false);
        
        var entity = MissionController.GetInstance().GetCurMissionData().GetMainEntity();
        GameCreateRoleTool.Instance.SetMakeupDate(role, entity);
        GameCreateRoleTool.Instance.SetHomeData(role, entity);
        HomeCategory tCategory = HomeCategory.FaceSize;
        // The FaceSize entry's index selects the set of tip positions.
        GameCharacterHomeData homeData = entity.homeData.Find(item => item.category == tCategory);
        Debug.LogError("111 tFaceSize:" + homeData.index);
        SetSpaHeadTipPos(homeData.index);
        role.Dress.AddDressItem("girl_towel_001");
        role.transform.SetParent(base.transform);
        role.transform.localPosition = localPosition;
        role.transform.localEulerAngles = oriEulerAngles;
        // A disabled capsule collider is added; touch tests use the head MeshCollider built in
        // InitSpaPaintTextures.
        CapsuleCollider collider = role.gameObject.AddComponent<CapsuleCollider>();
        collider.enabled = false;

        Material materail = role.Body.GetRenderer(CocoRoleRendererID.Head).material;
        materail.shader = Shader.Find("CUSTOM/Surface/Rim Wrapped Light Detail (3 Layer) SPA");
        materail.SetTexture("_DetailTex2", null);
        materail.SetFloat("_DetailTex1Factor", 0.63f);

        spaAnimtion = CocoLoad.GetOrAddComponent<CCCharacterAnimation>(role.gameObject);
        spaAnimtion.SetAnimationData(new SpaAnimationData());
        spaAnimtion.SetAnimatorController("SpaCharacterController");
        spaAnimtion.Play(m_SpaData.CA_Spa_Standby);
        spaAnimtion.SetAutoSwithEnable(true);

        // SpaData is a singleton that outlives this view, so the pouch and concealer progress from
        // a previous character is cleared here.
        SpaData.Instance.m_PouchData.Clear();
        SpaData.Instance.m_ConcealerData.Clear();
        InitSpaPaintTextures(role);
    }
    /// <summary>
    /// Indices 0 to 5 select headPos_0 to headPos_5, and any other value leaves the tips where they
    /// are. tipTrans may hold at most five entries, because each array has five positions. For
    /// example, index 4 moves the first tip to (-128, -39, 0).
    /// </summary>
    void SetSpaHeadTipPos(int index)
    {
        switch (index)
        {
            case 0:
                for (int i = 0; i < tipTrans.Length; i++)
                {
                    tipTrans[i].transform.localPosition = headPos_0[i];
                }
                break;
            case 1:
                for (int i = 0; i < tipTrans.Length; i++)
                {
                    tipTrans[i].transform.localPosition = headPos_1[i];
                }
                break;
            case 2:
                for (int i = 0; i < tipTrans.Length; i++)
                {
                    tipTrans[i].transform.localPosition = headPos_2[i];
                }
                break;
            case 3:
                for (int i = 0; i < tipTrans.Length; i++)
                {
                    tipTrans[i].transform.localPosition = headPos_3[i];
                }
                break;
            case 4:
                for (int i = 0; i < tipTrans.Length; i++)
                {
                    tipTrans[i].transform.localPosition = headPos_4[i];
                }
                break;
            case 5:
                for (int i = 0; i < tipTrans.Length; i++)
                {
                    tipTrans[i].transform.localPosition = headPos_5[i];
                }
                break;
        }
    }

    [HideInInspector]
    public List<int>  m_PimpleSwabData= new List<int>();
    [HideInInspector]
    public List<int> m_PimpleData= new List<int>();
    public void InitPimpleData()
    {
        m_PimpleSwabData.Clear();
        m_PimpleData.Clear();
    }

    public void AddPimple(int index)
    {
        m_PimpleData.Add(index);
    }
    public void AddPimpleSwab(int index)
    {
        m_PimpleSwabData.Add(index);
    }
    public bool ContainsPimpleSwab(int index)
    {
        return m_PimpleSwabData.Contains(index);
    }

    public bool ContainsPimpleZhen(int index)
    {
        return m_PimpleData.Contains(index);
    }
    public CocoMakeupPaintKit MainPaintKit
    {
        get { return m_MainPaintKit; }
    }

    public CocoMakeupPaintKit DetailPaintKit
    {
        get { return m_DetailPaintKit; }
    }

    public MeshCollider HeadCollider
    {
        get { return m_HeadCollider; }
    }

    /// <summary>
    /// The detail kit paints into the material's _DetailTex1 at 512x512, starting as transparent
    /// white. The main kit is filled layer by layer, and a MeshCollider from the head's shared mesh
    /// is added only if one is missing. IsTouchFace raycasts against that collider.
    /// </summary>
    private void InitSpaPaintTextures(CocoRoleEntity role)
    {
        GameObject headObj = role.Body.GetRenderer(CocoRoleRendererID.Head).gameObject;
        SkinnedMeshRenderer headRenderer = headObj.GetComponentInChildren<SkinnedMeshRenderer>();
        m_DetailPaintKit = new CocoMakeupPaintKit(headRenderer.material, "_DetailTex1", 512, 512, new Color(1f, 1f, 1f, 0f));

        m_MainPaintKit = new CocoMakeupPaintKit(headRenderer.gameObject);
        m_MainPaintKit.IsEraseMode = false;
        m_MainPaintKit.CurrentPaintMask = new CocoMakeupMask(Texture2D.whiteTexture);

        // PaintPimples must run before PaintSpaTextures, because PaintSpaTextures resizes
        // CurrentBrush without assigning one, and the brush it finds is the pimple brush set here.
        PaintPimples();

        PaintSpaTextures(SpaCategory.Cleanser);
        PaintSpaTextures(SpaCategory.Mask);
        PaintSpaTextures(SpaCategory.Nosestrip);
        PaintSpaTextures(SpaCategory.Steam);
        PaintSpaTextures(SpaCategory.Pouch);
        PaintSpaTextures(SpaCategory.Concealer);
        MeshCollider tempCollider = headRenderer.GetComponent<MeshCollider>();
        if (tempCollider == null)
        {
            tempCollider = headRenderer.gameObject.AddComponent<MeshCollider>();
            tempCollider.sharedMesh = headRenderer.sharedMesh;
        }
        m_HeadCollider = tempCollider;
    }

    /// <summary>
    /// Both textures are stamped at the same five points from SpaData.m_PimplePos, each on its own
    /// layer (Pimple, then PimpleSwab) at 16x16. Each stamp is closed with PaintEnd, so each one is
    /// a separate stroke.
    /// </summary>
    private void PaintPimples()
    {
        string name = "Role/girl_spa/common/textures/girl_pimple_001";
        Texture2D brush = Resources.Load(name, typeof(Texture)) as Texture2D;
        Texture2D pattern = Texture2D.whiteTexture;

        m_MainPaintKit.SetCurrentCanvasLayer(SpaCategoryExtensions.GetPaintLayer(SpaCategory.Pimple));
        m_MainPaintKit.CurrentBrush = new CocoMakeupBrush(brush);
        m_MainPaintKit.CurrentPattern = new CocoMakeupPattern(brush, CocoMakeupPattern.FillMode.BrushArea);
        m_MainPaintKit.CurrentBrush.Size = new Vector2(16f, 16f);

        // The positions are in the 0 to 1 range, the same space as the centre point (0.5, 0.5)
        // used in PaintSpaTextures.
        int length = m_SpaData.m_PimplePos.Length;
        for (int i = 0; i < length; i++)
        {
            m_MainPaintKit.Paint(m_SpaData.m_PimplePos[i]);
            m_MainPaintKit.PaintEnd();
        }

        Resources.UnloadAsset(brush);

         name = "Role/girl_spa/common/textures/girl_pimple_002";
         brush = Resources.Load(name, typeof(Texture)) as Texture2D;
         pattern = Texture2D.whiteTexture;

        m_MainPaintKit.SetCurrentCanvasLayer(SpaCategoryExtensions.GetPaintLayer(SpaCategory.PimpleSwab));
        m_MainPaintKit.CurrentBrush = new CocoMakeupBrush(brush);
        m_MainPaintKit.CurrentPattern = new CocoMakeupPattern(brush, CocoMakeupPattern.FillMode.BrushArea);
        m_MainPaintKit.CurrentBrush.Size = new Vector2(16f, 16f);

        length = m_SpaData.m_PimplePos.Length;
        for (int i = 0; i < length; i++)
        {
            m_MainPaintKit.Paint(m_SpaData.m_PimplePos[i]);
            m_MainPaintKit.PaintEnd();
        }

        brush = null;
        Resources.UnloadAsset(brush);
    }

    /// <summary>
    /// Setting the brush to twice the screen width makes one stamp at the canvas centre (0.5, 0.5)
    /// cover the whole layer. The CanvasArea fill then copies the category's mask texture onto it.
    /// The texture is unloaded once painted.
    /// </summary>
    private void PaintSpaTextures(SpaCategory category)
    {
        Texture2D maskTexture = Resources.Load(category.GetMaskName(), typeof(Texture)) as Texture2D;
        m_MainPaintKit.SetCurrentCanvasLayer(category.GetPaintLayer());
        m_MainPaintKit.CurrentPattern = new CocoMakeupPattern(maskTexture, CocoMakeupPattern.FillMode.CanvasArea);
        m_MainPaintKit.CurrentBrush.SetSize(Screen.width * 2f);
        m_MainPaintKit.Paint(new Vector2(0.5f, 0.5f));
        m_MainPaintKit.PaintEnd();
        Resources.UnloadAsset(maskTexture);
    }

    public void InitCleaner()
    {
        // Only the mask and the shared round brush are set, so the detail kit keeps whatever brush
        // size an earlier tool left.
        m_DetailPaintKit.CurrentPaintMask = new CocoMakeupMask(Texture2D.whiteTexture);
        m_DetailPaintKit.CurrentBrush = m_RoundBrush;
    }

    /// <summary>
    /// The canvas layer is left as it was, so erasing happens on whichever layer was selected last;
    /// the brush is reset to 32x32.
    /// </summary>
    public void InitPimple()
    {
        m_MainPaintKit.IsEraseMode = true;
        m_MainPaintKit.CurrentPaintMask = new CocoMakeupMask(Texture2D.whiteTexture);
        m_MainPaintKit.CurrentBrush = m_RoundBrush;
        m_MainPaintKit.CurrentBrush.Size = new Vector2(32f, 32f);
    }

    public void InitConcealer()
    {
        m_MainPaintKit.IsEraseMode = true;
        m_MainPaintKit.SetCurrentCanvasLayer(SpaCategory.Concealer.GetPaintLayer());
        m_MainPaintKit.CurrentBrush = m_RoundBrush;
        m_MainPaintKit.CurrentBrush.SetSize(32f);
    }

    public void InitPouch()
    {
        m_MainPaintKit.IsEraseMode = true;
        m_MainPaintKit.SetCurrentCanvasLayer(SpaCategory.Pouch.GetPaintLayer());
        m_MainPaintKit.CurrentBrush = m_RoundBrush;
        m_MainPaintKit.CurrentBrush.Size = new Vector2(32f, 32f);
    }

    /// <summary>
    /// Pimple loads the guide with the indices from AddPimple, and PimpleSwab with those from
    /// AddPimpleSwab. Any other category keeps the guide's previous state but still shows it.
    /// </summary>
    public void ShowPimpleGuide(SpaCategory category)
    {
        if (category == SpaCategory.Pimple)
        {
            m_PimpleGuide.InitState(m_PimpleData);
        }
        else if (category == SpaCategory.PimpleSwab)
        {
            m_PimpleGuide.InitState(m_PimpleSwabData);
        }
        m_PimpleGuide.gameObject.SetActive(true);
    }

    public void HidePimpleGuide()
    {
        m_PimpleGuide.gameObject.SetActive(false);
    }

    public void ShowPouchGuide()
    {
        // Pouch progress is read from the shared SpaData, not from a list in this class.
        m_PouchGuide.InitState(m_SpaData.m_PouchData.m_FinishedData);
        m_PouchGuide.gameObject.SetActive(true);
    }

    public void HidePouchGuide()
    {
        m_PouchGuide.gameObject.SetActive(false);
    }

    /// <summary>
    /// Selects the category's layer and resets it; this leaves that layer as the current one for
    /// any later painting.
    /// </summary>
    public void EraseTextures(SpaCategory category)
    {
        m_MainPaintKit.SetCurrentCanvasLayer(category.GetPaintLayer());
        m_MainPaintKit.ResetCurrentLayer();
    }

    /// <summary>
    /// The hit and DrawLine only draw a debug ray in the scene view; the result comes from
    /// IsTouchCollider against the head collider with the main camera.
    /// </summary>
    public bool IsTouchFace(Vector3 screenPos)
    {
        RaycastHit hit = CCCollider.GetColliderHit(m_HeadCollider, screenPos);
        Debug.DrawLine(Camera.main.transform.position, hit.point, Color.red,1);
        return CCCollider.IsTouchCollider(Camera.main, m_HeadCollider, screenPos);
    }

    public void PlayFaceEffect()
    {
        // Spawned under this view's parent at a fixed local offset, so it lines up with the
        // character's face, which sits at the zero position.
        GameObject obj = CocoLoad.Instantiate("particle_spa_face", transform.parent.transform, CocoLoad.TransStayOption.Non);
        obj.transform.localPosition = new Vector3(0.0008f, 1.0764f, 0.172f);

        CocoAudio.PlaySound(CocoAudioID.Button_Click_03, false);
    }

    public void FaceToCamera()
    {
        CCAction.RotateTo(role.gameObject, new Vector3(0f, 0f, 0f), 0.3f, LeanTweenType.linear);
    }

    bool IsEyeOpen = true;
    /// <summary>
    /// Auto-switching is updated on every call, but an eye animation plays only when the state
    /// changes. Starting with open eyes, false plays CloseEyes; a second false only turns
    /// auto-switching off again; true then plays OpenEyes.
    /// </summary>
    public void SetEyeOpenEnable(bool enable)
    {
        spaAnimtion.SetAutoSwithEnable(enable);
        if (IsEyeOpen == enable)
            return;
        IsEyeOpen = enable;
        if (enable)
        {
            spaAnimtion.Play(m_SpaData.CA_Spa_OpenEyes);
        }
        else
        {
            spaAnimtion.Play(m_SpaData.CA_Spa_CloseEyes);
        }
    }

    /// <summary>
    /// Clears both kits' textures, but the role and the pimple lists are kept.
    /// </summary>
    public void Clear()
    {
        m_MainPaintKit.CleanTexture();
        m_DetailPaintKit.CleanTexture();
    }
}
