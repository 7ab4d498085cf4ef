/*
 * Captures the camera's view at a fixed aspect, saves it as a PNG and animates it into this view's
 * slot. TakeShoot first runs CaptureScreenshot, which renders through GetScreenShotWithRatio and
 * registers the texture in CoverShootData.PlayerPhotoDict under m_PhotoID. It then shows the
 * texture as a sprite, writes the PNG to the temporary cache and keeps the path in SavePath. After
 * that it waits on DelayMove, which blocks touch, plays the photo's landing animation and marks
 * the view selected. OnDisable destroys the captured texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TabTale;
using ZenmeNia;
using Game;
using System.IO;

public class CoverShootPhotoView : GameView
{
    [SerializeField]
    private CoverPhotoID m_PhotoID;

    [SerializeField]
    private GameObject m_Selected;

    [SerializeField]
    private Image m_Photo;
    /// <summary>
    /// This view owns this texture. CaptureScreenshot also puts it in PlayerPhotoDict and behind
    /// m_Photo's sprite, and OnDisable destroys it.
    /// </summary>
    private Texture2D m_ShotTexture;
    
    CocoMainController m_MainControl
    {
        get;
        set;
    }
    [Inject]
    public CSCoverShowSingal m_CoverShowSingal { get; set; }

    private string m_SavePath;
    public Image Photo { get { return m_Photo; } }
    public string SavePath { get { return m_SavePath; } set { m_SavePath = value; } }
    public CoverPhotoID PhotoID { get { return m_PhotoID; } }

    protected override void Start ()
    {
        base.Start ();
        m_MainControl = CocoMainController.Instance;
	}
	
    public IEnumerator TakeShoot()
    {
        CaptureScreenshot();
        
        yield return StartCoroutine(DelayMove());
    }

    private void CaptureScreenshot()
    {
        // Listeners get true before the render and false only after the file is written, so the
        // signal brackets the whole capture.
        m_CoverShowSingal.Dispatch(true);

        // On a 1080x1920 screen (0.5625 < 0.877551) the shot is 1080 wide and (int)(1080 /
        // 0.877551) = 1230 high.
        float ratio = 0.877551f;
        m_ShotTexture = GetScreenShotWithRatio(ratio);
        CoverShootData.Instance.PlayerPhotoDict.Add(m_PhotoID, m_ShotTexture);

        m_Photo.sprite = m_ShotTexture.TextureToSprite();

        byte[] bytes = m_ShotTexture.EncodeToPNG();
        string path = string.Format("{0}/shot_{1}.png", Application.temporaryCachePath, CCTool.GetTime());
        System.IO.File.WriteAllBytes(path, bytes);
        // The scene control deletes this file through SavePath in PlayEnd, unless SetSavePath has
        // blanked the path first.
        m_SavePath = path;
        bytes = null;

        m_CoverShowSingal.Dispatch(false);
    }

    public void ClearImage()
    {
        m_Photo.sprite = null;
        m_Photo.gameObject.SetActive(false);
    }

    private IEnumerator DelayMove()
    {
        // Touch stays blocked for the whole 1.1 s animation. PhotoShot in the scene control turns
        // it back on after TakeShoot returns.
        m_MainControl.TouchEnable = false;

        // The photo starts at screen centre at scale 1 and pops to 1.2 and back in 0.3 s each. In
        // the next 0.5 s it slides to its local origin and shrinks to 0.3 while spinning a full
        // turn in two 0.25 s halves.
        m_Photo.transform.position = CocoMainController.UICamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2));
        m_Photo.transform.localScale = Vector3.one * 1;
        m_Photo.gameObject.SetActive(true);
        LeanTween.scale(m_Photo.gameObject, Vector3.one * 1.2f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        LeanTween.scale(m_Photo.gameObject, Vector3.one * 1f, 0.3f);

        yield return new WaitForSeconds(0.3f);
        LeanTween.moveLocal(m_Photo.gameObject, Vector3.zero, 0.5f);
        LeanTween.scale(m_Photo.gameObject, Vector3.one * 0.3f, 0.5f);
        LeanTween.rotateLocal(m_Photo.gameObject, Vector3.forward * 180f, 0.25f);

        yield return new WaitForSeconds(0.25f);
        LeanTween.rotateLocal(m_Photo.gameObject, Vector3.forward * 360f, 0.25f);  
        
        yield return new WaitForSeconds(0.25f);
        this.GetComponentInChildren<ParticleSystem>().Play();
        m_MainControl.TouchEnable = false;
        SetSelectedEnable(true);
    }

    public void SetSelectedEnable(bool enable)
    {
        m_Selected.SetActive(enable);
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();
        m_Photo.sprite = null;
        if(m_ShotTexture!=null)
        {
            GameObject.Destroy(m_ShotTexture);
            m_ShotTexture = null;
        }

    }

    /// <summary>
    /// Keeps the largest width-to-height = ratio rectangle that fits the screen. For example, a
    /// 1920x1080 screen gives 1.777 &gt; 0.877551, so width becomes (int)(1080 * 0.877551) = 947
    /// and height stays 1080.
    /// </summary>
    public static Texture2D GetScreenShotWithRatio(float ratio, Camera pCamera = null, TextureFormat pTextureFormat = TextureFormat.RGB24)
    {
        if (pCamera == null)
        {
            pCamera = Camera.main;
        }
        float screenRatio = (float)Screen.width / (float)Screen.height;
        bool isH2W = screenRatio > ratio;

        int realWidth = Screen.width;
        int realHeight = Screen.height;

        if (isH2W)
        { realWidth = (int)((float)realHeight * ratio); }
        else
        { realHeight = (int)((float)realWidth / ratio); }

        Texture2D output = new Texture2D(realWidth, realHeight, TextureFormat.RGB24, false);

        RenderTexture screenTexture = new RenderTexture(realWidth, realHeight, 24);
        pCamera.targetTexture = screenTexture;
        pCamera.Render();
        // ReadPixels copies from RenderTexture.active, so it must be set first. Both it and the
        // camera target are reset afterwards so the camera draws to the screen again.
        RenderTexture.active = screenTexture;
        output.ReadPixels(new Rect(0, 0, realWidth, realHeight), 0, 0);
        pCamera.targetTexture = null;
        RenderTexture.active = null;
        screenTexture.Release();
        GameObject.Destroy(screenTexture);
        output.Apply();

        return output;
    }

}
