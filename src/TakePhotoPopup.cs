/*
 * Shows a scaled-in popup holding a screenshot of the main camera at a 4:3 ratio, and saves that
 * picture on request. Each opening captures the shot, writes it as a PNG to the temporary cache
 * folder and keeps the path. The Save button passes that path to SaveImageSignal at most once per
 * opening and hides the popup when the callback runs. The root scale toggles visibility while
 * m_ScaleParent carries the open and close tween. Button clicks and the back button are listened
 * to only from OnOpen until OnClose.
 */
using ZenmeNia;
using Game;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TabTale;

public class TakePhotoPopup : GameView, IBackButtonListener
{
    [SerializeField]
    private Image PhotoImage;

    private Texture2D m_photoTexture;
    private string m_SavePath;

    #region Dependency-Injection
    [Inject]
    public SaveImageSignal m_SavePhotoSingal { get; set; }

    [SerializeField]
    protected GameObject m_ScaleParent;
    #endregion

    #region MonoBehaviour
    protected override void Start()
    {
        base.Start();
        // Starts hidden at zero scale; ShowPopup sets it to one and OnClose back to zero.
        transform.localScale = Vector3.zero;
    }
    #endregion

    #region Public Functions
    public void ShowPopup()
    {
        ShowPopupAnim();
        OnOpen();
        transform.localScale = Vector3.one;

        // Clears the save guard so each opening allows one save.
        haveSave = false;
    }

    public void HidePopup()
    {
        CloseBtnClick();
    }
    #endregion

    #region Show and hide function for Normal View
    [SerializeField]
    protected float mNormalAniTime = 0.5f;
    protected void ShowPopupAnim()
    {
        // The inner parent is reset to zero so every opening grows from nothing; ignoring time
        // scale keeps the tween running even when Time.timeScale is zero.
        m_ScaleParent.transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        LeanTween.scale(m_ScaleParent, Vector3.one, mNormalAniTime)
            .setEase(LeanTweenType.easeInOutSine)
            .setIgnoreTimeScale(true)
            .setOnComplete(() =>
            {
                OnShowFinished();
            });
    }

    protected virtual void OnShowFinished()
    {
    }
    protected virtual void CloseBtnClick()
    {
        // Shrinks the inner parent and only then runs OnClose, so listeners stay subscribed while
        // the tween plays.
        LeanTween.scale(m_ScaleParent, Vector3.zero, mNormalAniTime)
            .setEase(LeanTweenType.easeInOutSine)
            .setIgnoreTimeScale(true)
            .setOnComplete(() =>
            {
                OnClose();
            });
    }
    #endregion
    #region Button
    protected void OnOpen()
    {
        // The screenshot is taken on every opening and replaces the previous texture and path.
        TakePhoto();
        uiButtonClickSignal.AddListener(OnUIButtonClick);
        SubscribeToBackButtonEvent();
    }

    protected void OnClose()
    {
        transform.localScale = Vector3.zero;
        uiButtonClickSignal.RemoveListener(OnUIButtonClick);
        UnSubscribeFromBackButtonEvent();
        // Drops the photo references and asks Unity to unload unreferenced assets so the texture
        // can be freed; the PNG in the cache folder is left in place.
        PhotoImage.sprite = null;
        m_photoTexture = null;
        Resources.UnloadUnusedAssets();
    }
    #endregion

    #region UI Action Event
    [Inject]
    public CocoUIButtonClickSignal uiButtonClickSignal { get; set; }


    protected virtual void OnUIButtonClick(CocoUINormalButton button)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // Buttons are routed by id or by key depending on UseButtonID.
        if (button.UseButtonID)
        {
            OnButtonClickWithButtonId(button.ButtonID);
        }
        else
        {
            OnButtonClickWithButtonName(button.ButtonKey);
        }
    }

    protected virtual void OnButtonClickWithButtonId(TallenorUIButtonID buttonID)
    {
        switch (buttonID)
        {
            case TallenorUIButtonID.Popup_Close:
                {
                    CloseBtnClick();
                    break;
                }
            default:
                break;
        }
    }
    bool haveSave = false;
    protected void OnButtonClickWithButtonName(string buttonName)
    {
        if(buttonName.Equals("Save"))
        {
            // haveSave blocks repeated dispatches until the next opening; the callback hides the
            // popup whether or not saving succeeded.
            if (haveSave)
                return;

            haveSave = true;
            m_SavePhotoSingal.Dispatch(m_SavePath,(bool saved) =>
            {
                HidePopup();
            });
            
        }
    }
    #endregion

    #region IBackButtonListener implementation

    [Inject]
    public BackButtonService backButtonService { get; set; }
    public void SubscribeToBackButtonEvent()
    {
        backButtonService.AddListener(this);
    }

    public void UnSubscribeFromBackButtonEvent()
    {
        backButtonService.RemoveListener(this);
    }
    /// <summary>
    /// This is the method called when the back button is pressed, do not call this method manually
    /// </summary>
    /// <returns>
    /// <code>true</code> if the event was consumed, do not have listeners below consume it <para/>
    /// <code>false</code> if the event is not handled by this listener, have listeners below consume
    /// </returns>
    public bool HandleBackButtonPress()
    {
        return OnBackButtonPress();
    }

    protected virtual bool OnBackButtonPress()
    {
        // With touch disabled on the main controller the press is consumed without closing;
        // otherwise the popup closes. True is returned in both cases, so listeners below never
        // receive this press.
        CocoMainController controller = CocoMainController.Instance;
        if (controller != null && !controller.TouchEnable)
        {
            return true;
        }
        CloseBtnClick();
        return true;
    }
    #endregion

    void TakePhoto()
    {
        // Fixed 4:3 ratio for the photo.
        float fRatio = 4.0f / 3.0f;

        m_photoTexture = TakePhotoPopup.GetScreenShotWithRatio(fRatio, null, TextureFormat.RGB24);
        PhotoImage.sprite = CCTool.TextureToSprite(m_photoTexture);

        byte[] imageBytes = m_photoTexture.EncodeToPNG();
        // The file name is built from CCTool.GetTime(), and the path is kept for the Save button.
        string savePath = string.Format("{0}/shot_{1}.png", Application.temporaryCachePath, CCTool.GetTime());     
        File.WriteAllBytes(savePath, imageBytes);
        m_SavePath = savePath;
        imageBytes = null;
    }

    /// <summary>
    /// Renders the camera, Camera.main when none is given, into an off-screen texture sized to the
    /// largest area of the given ratio that fits the screen, then reads it into a new Texture2D
    /// without mipmaps. For a 1920x1080 screen and ratio 4/3, 1.78 exceeds 1.33, so width becomes
    /// (int)(1080 * 1.333) = 1440 and the result is 1440x1080; a narrower screen keeps its width
    /// and shrinks the height.
    /// </summary>
    public static Texture2D GetScreenShotWithRatio(float ratio, Camera pCamera = null, TextureFormat pTextureFormat = TextureFormat.RGB24)
    {
        if (pCamera == null)
            pCamera = Camera.main;

        float systemRatio = (float)Screen.width / Screen.height;
        bool metchWidth = systemRatio > ratio;

        int width = Screen.width;
        int height = Screen.height;

        if (metchWidth)
        {
            width = (int)(height * ratio);
        }
        else
        {
            height = (int)(width / ratio);
        }

        Texture2D t2d = new Texture2D(width, height, pTextureFormat, false);
        RenderTexture rendTex = new RenderTexture(width, height, 24);
        pCamera.targetTexture = rendTex;
        pCamera.Render();
        // ReadPixels copies from the active render target, so the render texture must be active
        // here; both settings are reset afterwards so the camera draws to the screen again.
        RenderTexture.active = rendTex;
        t2d.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        pCamera.targetTexture = null;
        RenderTexture.active = null;
        // Only the temporary render texture is released; the returned Texture2D belongs to the
        // caller.
        rendTex.Release();
        Destroy(rendTex);

        // Apply uploads the read pixels so the texture can be drawn, as the popup's sprite is.
        t2d.Apply();

        return t2d;
    }
}
