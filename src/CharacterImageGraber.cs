/*
 * Renders the current role through a dedicated avatar camera into an offscreen render target and
 * keeps the pixels as a Texture2D, with a Sprite built from it on demand. Callers set the camera
 * pose, capture rect and animation through the setters, then call
 * GrabCharacterTextureWithAnimPlay. That call starts the animation on the current role and runs
 * the GrabCharacterTexture coroutine. After m_time seconds, or at end of frame, the coroutine
 * poses and enables the camera, captures, disables the camera and runs the one-shot m_endAction.
 * The single instance is loaded from a resource on first access and kept across scene loads.
 */
using System.Collections;
using UnityEngine;
using ZenmeNia;
using Game;
using System;

[CocoRes(CocoResType.Non, "Res/Prefab/Common/CharacterImageGraber")]
public class CharacterImageGraber : TabTale.GameView
{
    #region Singleton

    private static CharacterImageGraber _instance;
    public static CharacterImageGraber Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = CocoLoad.Instantiate<CharacterImageGraber>("CharacterImageGraber");
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    #endregion

    #region Inject Attribute

    [Inject]
    public CocoRoleControl RoleControll { get; set; }

    [Inject]
    public GameGlobalData GlobalData { get; set; }

    [Inject]
    public GameRoleStateModel RoleStateModule { get; set; }

    #endregion

    #region Private Serializable Fields

    private const string DEFAULT_ANIM_NAME = "com_standby";
    public const string DEFAULT_ANIM_CONTROLLER = "dressup_animator";

    [SerializeField]
    private Camera m_avatarCamera;
    [SerializeField]
    private Vector3 m_cameraLocalPosition = new Vector3(0, 1.08f, 0.43f);
    [SerializeField]
    private Vector3 m_cameraLocalRotation = new Vector3(0, 180, 0);
    [SerializeField]
    private Rect m_rect = new Rect(0, 0, 193, 157);
    [SerializeField]
    private string m_animatorName = "dressup_animator";
    [SerializeField]
    private string m_animName = "com_standby";
    /// <summary>
    /// Set by the position and rotation setters and never cleared here; while false,
    /// ResetAvatarCamera leaves the camera's prefab transform untouched.
    /// </summary>
    [SerializeField]
    private bool m_needResetAvatarCamera = false;
    /// <summary>
    /// Delay before capture in seconds; zero or negative means capture at the end of the current
    /// frame instead.
    /// </summary>
    [SerializeField]
    private float m_time;

    #endregion

    #region Public Readonly Property

    public Texture2D GrabImage
    {
        get
        {
            return m_grabImage;
        }
    }

    /// <summary>
    /// Each read calls Sprite.Create, so every access makes a new Sprite, pivoted at its centre;
    /// m_rect is read at that moment, not at capture time.
    /// </summary>
    public Sprite GrabSprite
    {
        get
        {
            return Sprite.Create(GrabImage, m_rect, Vector2.one * 0.5f);
        }
    }

    #endregion

    #region Monobehaviour Life Cycle

    protected override void Awake()
    {
        base.Awake();
        // The camera stays inactive, and so does not render, until ResetAvatarCamera enables it
        // for a capture.
        m_avatarCamera.gameObject.SetActive(false);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Position and rotation both mark the camera for repositioning at the next grab; rect and
    /// animation values are only stored.
    /// </summary>
    public void SetParams(Vector3 cameraPos, Vector3 cameraRot, Rect texRect, string animatorName, string animName, float time)
    {
        SetCameraLocalPosition(cameraPos);
        SetCameraLocalRotation(cameraRot);
        SetTextureRect(texRect);
        SetRoleAnimInfo(animatorName, animName, time);
    }

    public void SetCameraLocalPosition(Vector3 position)
    {
        m_needResetAvatarCamera = true;
        m_cameraLocalPosition = position;
    }

    public void SetCameraLocalRotation(Vector3 rotation)
    {
        m_needResetAvatarCamera = true;
        m_cameraLocalRotation = rotation;
    }

    /// <summary>
    /// The rect sets both the captured texture size (width and height cast to int) and the region
    /// ReadPixels copies from the render target.
    /// </summary>
    public void SetTextureRect(Rect rect)
    {
        m_rect = rect;
    }

    public void SetRoleAnimInfo(string animatorName, string animName, float time)
    {
        m_animatorName = animatorName;
        m_animName = animName;
        m_time = time;
    }

    /// <summary>
    /// The animation starts at once, while the capture waits m_time, so the captured pose is the
    /// one reached after that delay.
    /// </summary>
    public void GrabCharacterTextureWithAnimPlay()
    {
        EntityPlayAnim();

        StartCoroutine(GrabCharacterTexture());
    }

    public IEnumerator GrabCharacterTexture()
    {
        if (m_time > 0)
        {
            yield return new WaitForSeconds(m_time);
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }

        ResetAvatarCamera();
        StartGrab();
        EndGrab();

        // m_endAction is cleared after it runs, so each registered callback fires for one capture
        // only; m_isEnd is set only when a callback exists.
        if (m_endAction != null)
        {
            m_isEnd = true;
            m_endAction();
            m_endAction = null;
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Does nothing when injection did not supply the role control or no role is current; otherwise
    /// activates the role so it renders, then applies the animator and plays the animation.
    /// </summary>
    private void EntityPlayAnim()
    {
        if (RoleControll == null || RoleControll.CurRole == null)
        {
            return;
        }

        CocoRoleEntity curEntity = RoleControll.CurRole;
        curEntity.gameObject.SetActive(true);

        if (curEntity.Animation != null)
        {
            curEntity.Animation.SetAnimatorController(m_animatorName);
            curEntity.Animation.SetAutoSwithEnable(true);
            curEntity.Animation.Play(m_animName);
        }
    }

    /// <summary>
    /// Applies the stored pose only when a setter asked for it, then enables the camera so the
    /// following Render call has an active camera.
    /// </summary>
    private void ResetAvatarCamera()
    {
        if (m_avatarCamera == null)
        {
            return;
        }

        if (m_needResetAvatarCamera)
        {
            m_avatarCamera.transform.localPosition = m_cameraLocalPosition;
            m_avatarCamera.transform.localRotation = Quaternion.Euler(m_cameraLocalRotation);
        }

        m_avatarCamera.gameObject.SetActive(true);
    }

    private void StartGrab()
    {
        m_grabImage = CaptureScreenBySize(m_avatarCamera, m_rect);
    }

    private void EndGrab()
    {
        if (m_avatarCamera != null)
        {
            m_avatarCamera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Example: rect (0,0,193,157) gives a 193x157 ARGB32 texture and a render target of the same
    /// size with a 32-bit depth buffer and 2x antialiasing; the camera renders into it and
    /// ReadPixels copies that rect from the active render texture to (0,0). A null camera returns
    /// null, which GrabImage then holds.
    /// </summary>
    private Texture2D CaptureScreenBySize(Camera pCamera, Rect pRect)
    {
        if (pCamera == null)
        {
            return null;
        }

        // Clearing to a solid colour fills empty areas with the camera background colour, whose
        // alpha decides what ResetTextureAlpha makes transparent.
        pCamera.clearFlags = CameraClearFlags.Color;

        Texture2D screenShot = new Texture2D((int)pRect.width, (int)pRect.height, TextureFormat.ARGB32, false);
        RenderTexture rt = new RenderTexture((int)pRect.width, (int)pRect.height, 32);
        rt.antiAliasing = 2;
        rt.filterMode = FilterMode.Trilinear;

        pCamera.targetTexture = rt;
        pCamera.Render();
        RenderTexture.active = rt;
        screenShot.ReadPixels(pRect, 0, 0);
        screenShot = ResetTextureAlpha(screenShot);
        // The camera target and the active render texture are reset so later rendering goes back
        // to the screen.
        pCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        rt.Release();
        rt = null;
        // Apply uploads the ReadPixels and SetPixel changes to the GPU copy of the texture; until
        // then rendering does not show them.
        screenShot.Apply();

        return screenShot;
    }

    /// <summary>
    /// Thresholds alpha in place and returns the same texture: below 0.1 becomes 0, everything else
    /// 1, colour channels unchanged. Example: an edge pixel with alpha 0.05 turns fully
    /// transparent, one with 0.4 fully opaque.
    /// </summary>
    private Texture2D ResetTextureAlpha(Texture2D texture)
    {
        if (texture == null)
        {
            return texture;
        }

        for (int i = 0; i < texture.width; i++)
        {
            for (int j = 0; j < texture.height; j++)
            {
                Color color = texture.GetPixel(i, j);
                if (color.a < 0.1f)
                {
                    color.a = 0;
                }
                else
                {
                    color.a = 1;
                }
                texture.SetPixel(i, j, color);
            }
        }

        return texture;
    }

    /// <summary>
    /// Destroys the captured texture but keeps the reference; after Unity destroys it, GrabImage
    /// compares equal to null.
    /// </summary>
    public void ClearTexture()
    {
        Destroy(m_grabImage);
    }

    #endregion

    CocoRoleEntity m_entity;
    Texture2D m_grabImage;
    /// <summary>
    /// One-shot callback run after the next capture, then cleared by the coroutine.
    /// </summary>
    public System.Action m_endAction;
    /// <summary>
    /// Static, so shared by every instance; only set true after a callback runs, and nothing in
    /// this class sets it back.
    /// </summary>
    public static bool m_isEnd = false;

    #region - Recovery -

    public void CreateRoleAndGrabTexture()
    {
    }

    #endregion

}
