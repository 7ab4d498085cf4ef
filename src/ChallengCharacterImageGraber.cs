/*
 * Renders dressed-up characters off screen into 200×200 sprites, one request at a time. StartGrab
 * queues a request and starts BeginGrabQueue when no grab is running. BeginGrabQueue hands one
 * item to Graber, which builds the role for the requested gender and captures it with
 * m_avatarCamera into m_texture. Graber then wraps the texture in a Sprite, destroys the role,
 * invokes the callback and calls BeginGrabQueue again, so the queue drains in arrival order.
 * m_isGrabing, _cocoRoleEntity and m_texture are shared across these steps, and the object is a
 * lazily created singleton that survives scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;
using UnityEngine;
using Game;

public class ChallengCharacterImageGraber : GameView
{
    /// <summary>
    /// Assigned by the Instance getter before Init runs; Init reads it instead of this, and
    /// OnDestroy clears it.
    /// </summary>
    private static ChallengCharacterImageGraber _Instance;
    private const string DEFAULT_ANIM_NAME = "com_standby";
    public const string DEFAULT_ANIM_CONTROLLER = "dressup_animator";

    [SerializeField]
    private Camera m_avatarCamera;

    private CocoRoleControl roleCtrl;
    /// <summary>
    /// Created lazily by StartGrab; requests wait here while a grab is running and are taken in
    /// arrival order.
    /// </summary>
    private Queue<GrabData> m_grabDataQueue;
    CocoRoleEntity tempGirlRole;
    CocoRoleEntity tempBoyRole;
    /// <summary>
    /// Set when BeginGrabQueue takes an item and cleared only when it finds the queue empty.
    /// StartGrab checks it so a second coroutine chain is not started while one is draining.
    /// </summary>
    bool m_isGrabing = false;

    /// <summary>
    /// Last captured image. It is assigned only at the end of CaptureScreenBySize and never
    /// cleared, so it is null only before the first capture finishes.
    /// </summary>
    Texture2D m_texture;

    public static ChallengCharacterImageGraber Instance
    {
        get
        {
            if (_Instance == null)
            {
                // Init runs only on first creation and reads _Instance, so the field must already
                // be assigned at that point.
                _Instance = CocoLoad.InstantiateOrCreate<ChallengCharacterImageGraber>("ChallengCharacterImageGraber", null, CocoLoad.TransStayOption.Non);
                _Instance.Init();
            }
            return _Instance;
        }
    }

    public void Init()
    {
        _Instance.gameObject.name = "ChallengCharacterImageGraber";
        // Keeps the grabber and its queue alive across scene loads.
        DontDestroyOnLoad(_Instance.gameObject);
        CreateTempRole();
        //hide far from view
        _Instance.transform.position = new Vector3(0f, -100f, 0f);
    }

    private void CreateTempRole()
    {
        if (roleCtrl == null)
        {
            // Resolved once and cached; Graber repeats this lookup if it is still null.
            roleCtrl = CocoRoot.GetInstance<ZenmeNia.CocoRoleControl>(null);
        }
        StartCoroutine(InitRoleEntity());
    }

    /// <summary>
    /// Creates a temporary girl role, then a boy role, under this transform and destroys each one.
    /// When a dress is not ready it waits a single end-of-frame, not until IsReady turns true. A
    /// role whose Dress is null is not destroyed and stays referenced.
    /// </summary>
    IEnumerator InitRoleEntity()
    {
        tempGirlRole = roleCtrl.CreateTempRole("ChangleCoco", "ChallengRole", transform, false);
        if (tempGirlRole != null && tempGirlRole.Dress != null)
        {
            if (!tempGirlRole.Dress.IsReady)
            {
                yield return new WaitForEndOfFrame();
            }
            Destroy(tempGirlRole.gameObject);
            tempGirlRole = null;
        }

        tempBoyRole = roleCtrl.CreateTempRole("ChangleMark", "ChallengRole", transform, false);
        if (tempBoyRole != null && tempBoyRole.Dress != null)
        {
            if (!tempBoyRole.Dress.IsReady)
            {
                yield return new WaitForEndOfFrame();
            }
            Destroy(tempBoyRole.gameObject);
            tempBoyRole = null;
        }
    }

    /// <summary>
    /// Takes one request per call. Graber calls this again at its end, so each request is handled
    /// in turn until the queue is empty and the busy flag is cleared.
    /// </summary>
    IEnumerator BeginGrabQueue()
    {
        if (m_grabDataQueue.Count > 0)
        {
            m_isGrabing = true;
            GrabData data = m_grabDataQueue.Dequeue();
            yield return Graber(data);
        }
        else
        {
            m_isGrabing = false;
        }
    }

    public void StartGrab(GameRoleDB pData, RoleGender pRoleGender, System.Action<Sprite> action)
    {
        if (m_grabDataQueue == null)
        {
            m_grabDataQueue = new Queue<GrabData>();
        }
        GrabData data = new GrabData
        {
            m_gender = pRoleGender,
            m_roleDb = pData,
            m_action = action
        };
        m_grabDataQueue.Enqueue(data);
        if (!m_isGrabing)
        {
            StartCoroutine(BeginGrabQueue());
        }
    }

    /// <summary>
    /// Waits a frame, then captures the request. If a role from an earlier grab still exists, it
    /// logs an error instead, and this request's callback is never invoked.
    /// </summary>
    IEnumerator Graber(GrabData data)
    {
        yield return new WaitForEndOfFrame();
        if (roleCtrl == null)
        {
            roleCtrl = CocoRoot.GetInstance<ZenmeNia.CocoRoleControl>(null);
        }
        if (_cocoRoleEntity != null)
        {
            Debug.LogError("StartGrab is Using");
        }
        else
        {
            if (data.m_gender == RoleGender.Female)
            {
                yield return GrabGirlImage(data.m_roleDb);
            }
            else
            {
                yield return GrabBoyImage(data.m_roleDb);
            }
            // The sprite covers the whole texture with its pivot at the centre (0.5, 0.5). It is
            // null only if no capture has ever finished.
            Sprite pHead;
            if (m_texture == null)
            {
                pHead = null;
            }
            else
            {
                pHead = Sprite.Create(
                    m_texture,
                    new Rect(0, 0, m_texture.width, m_texture.height),
                    Vector2.one * 0.5f);
            }
            // The role is destroyed before the callback runs, so _cocoRoleEntity is null when the
            // next request starts.
            Clean();
            if (data.m_action != null)
            {
                data.m_action(pHead);
            }
        }
        // One more frame passes before the next request is taken.
        yield return new WaitForEndOfFrame();
        yield return BeginGrabQueue();
    }

    /// <summary>
    /// The role being captured. It is non-null from CreatRole until Clean, and Graber uses it as
    /// its busy marker.
    /// </summary>
    CocoRoleEntity _cocoRoleEntity;

    IEnumerator GrabGirlImage(GameRoleDB pData)
    {
        CreatRole(pData, RoleGender.Female);
        // If the dress is not ready, only one frame is waited. The girl path then waits one more
        // frame that the boy path does not.
        if (_cocoRoleEntity != null && _cocoRoleEntity.Dress != null && !_cocoRoleEntity.Dress.IsReady)
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        // The girl sits at y −1.04 and the boy at y −0.51; both are 0.8 along z and turned 180°
        // about Y.
        _cocoRoleEntity.transform.localPosition = new Vector3(0, -1.04f, 0.8f);
        _cocoRoleEntity.transform.localEulerAngles = new Vector3(1, 180, 0);

        // Copies each bone's local position and rotation from the girl_bone prefab onto the role
        // by index. This relies on both hierarchies listing their transforms in the same order. If
        // the counts differ (say 60 against 58), no bone is touched and the role keeps its default
        // pose.
        Transform tRoleBoneRoot = _cocoRoleEntity.Body.GetBone(CocoRoleBoneID.Root);
        Transform[] tTrans = tRoleBoneRoot.GetComponentsInChildren<Transform>();
        GameObject tGo = CocoLoad.Instantiate("bone/girl_bone", null, CocoLoad.TransStayOption.Local);
        Transform[] tTargetTrans = tGo.transform.GetComponentsInChildren<Transform>();
        int tCurLength = tTrans.Length;
        int tTargetLength = tTargetTrans.Length;
        if (tCurLength == tTargetLength)
        {
            for (int i = 0; i < tCurLength; i++)
            {
                tTrans[i].localPosition = tTargetTrans[i].localPosition;
                tTrans[i].localEulerAngles = tTargetTrans[i].localEulerAngles;
            }
        }
        // The prefab copy serves only as a pose source and is destroyed right after use.
        GameObject.Destroy(tGo);
        tGo = null;
        tTargetTrans = null;
        yield return new WaitForEndOfFrame();
        // Capture size is 200×200 pixels, read from the render texture's lower-left corner.
        Rect tRect = new Rect(0f, 0f, 200, 200);
        yield return CaptureScreenBySize(tRect);
    }

    IEnumerator GrabBoyImage(GameRoleDB pData)
    {
        CreatRole(pData, RoleGender.Male);
        if (_cocoRoleEntity != null && _cocoRoleEntity.Dress != null && !_cocoRoleEntity.Dress.IsReady)
        {
            yield return new WaitForEndOfFrame();
        }
        _cocoRoleEntity.transform.localPosition = new Vector3(0, -0.51f, 0.8f);
        _cocoRoleEntity.transform.localEulerAngles = new Vector3(1, 180, 0);
        Rect tRect = new Rect(0f, 0f, 200, 200);
        yield return CaptureScreenBySize(tRect);
    }

    /// <summary>
    /// Female requests use the ChangleCoco face and the Tallenor id; male requests use ChangleMark
    /// and Mark. The role is dressed from the stored item list, then receives the stored role
    /// settings, material replacement and hair morph.
    /// </summary>
    void CreatRole(GameRoleDB pData, RoleGender pRoleGender)
    {
        GameRoleID tGameRoleID = pRoleGender == RoleGender.Female ? GameRoleID.Tallenor : GameRoleID.Mark;
        string tFace = pRoleGender == RoleGender.Female ? "ChangleCoco" : "ChangleMark";
        string tLayerName = "ChallengRole";
        _cocoRoleEntity = roleCtrl.CreateTempRole(tFace, tLayerName, transform, false);
        List<string> items = pData.GetDressUpData();
        bool tDressAdded = false;
        _cocoRoleEntity.Dress.AddDressItem(items, (l) =>
        {
            tDressAdded = true;
        });
        while (!tDressAdded) ;
        // Applied only after dressing has reported completion through the callback flag.
        GameCreateRoleTool.Instance.SetRoleEntity(_cocoRoleEntity, pData);
        GameDressupData.ReplaceDoubleMaterials(_cocoRoleEntity, tGameRoleID);
        if (tFace != "Cupid")
        {
            GameCreateRoleTool.Instance.SetHairMorph(_cocoRoleEntity);
        }
        // Every transform under the role, including its root, is moved onto this object's layer.
        Transform[] tChildTrans = _cocoRoleEntity.transform.GetComponentsInChildren<Transform>();
        foreach (Transform item in tChildTrans)
        {
            item.gameObject.layer = gameObject.layer;
        }
    }

    /// <summary>
    /// Enables the avatar camera only for this capture and renders one frame into a temporary
    /// render texture with a 24-bit depth buffer. The result is read back into an RGBA32 texture of
    /// the rect's size.
    /// </summary>
    IEnumerator CaptureScreenBySize(Rect pRect)
    {
        m_avatarCamera.gameObject.SetActive(true);
        Camera pCamera = m_avatarCamera;
        // With solid-colour clearing, empty pixels take the camera's background colour, whose
        // alpha then decides transparency in ResetTextureAlpha.
        pCamera.clearFlags = CameraClearFlags.SolidColor;
        Texture2D screenshotTexture = new Texture2D((int)pRect.width, (int)pRect.height, TextureFormat.RGBA32, false);
        RenderTexture screenRT = new RenderTexture((int)pRect.width, (int)pRect.height, 24);
        pCamera.targetTexture = screenRT;
        pCamera.Render();
        // ReadPixels copies from the active render texture, so this must be set before the read.
        RenderTexture.active = screenRT;
        screenshotTexture.ReadPixels(pRect, 0, 0);
        yield return new WaitForEndOfFrame();
        screenshotTexture = ResetTextureAlpha(screenshotTexture);
        // The camera target and the active texture are detached before the render texture is
        // destroyed.
        pCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(screenRT);
        screenRT.Release();
        screenRT = null;
        // Apply uploads the pixel changes before the texture is published through m_texture.
        screenshotTexture.Apply();
        m_avatarCamera.gameObject.SetActive(false);
        m_texture = screenshotTexture;
    }

    /// <summary>
    /// Makes alpha binary: values below 0.1 become 0 and anything else becomes 1, so 0.05 turns
    /// fully transparent and 0.3 fully opaque. Colour channels are unchanged, and a null texture is
    /// returned as is.
    /// </summary>
    private Texture2D ResetTextureAlpha(Texture2D texture)
    {
        if (texture == null)
        {
            return texture;
        }
        Color[] cs = texture.GetPixels();
        int length = cs.Length;
        for (int i = 0; i < length; i++)
        {
            cs[i].a = cs[i].a < 0.1f ? 0 : 1;
        }
        texture.SetPixels(cs);
        texture.Apply();
        return texture;
    }
    
    /// <summary>
    /// Does nothing when no role exists. Otherwise it destroys the role and asks Unity to unload
    /// assets that are no longer referenced.
    /// </summary>
    private void Clean()
    {
        if (_cocoRoleEntity != null)
        {
            Destroy(_cocoRoleEntity.gameObject);
            _cocoRoleEntity = null;
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Clearing the static lets the Instance getter build a fresh grabber after this one is
    /// destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        _cocoRoleEntity = null;
        _Instance = null;
        roleCtrl = null;
        base.OnDestroy();
    }
}
