/*
 * Popup where picking a stage stores the matching CoverShootType in the injected global data,
 * shows its selection marker and loads the CoverShoot scene. Init shrinks the dialog and buttons
 * to zero scale, and the public Show slides the back button in, grows the dialog, then grows four
 * buttons in turn. "photoBack" turns touch off, stops any running show sequence and plays the
 * reverse animation, which turns touch back on at its end. OnDestroy also sets touch back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using ZenmeNia.Localization;
using Game;
using UnityEngine;
using UnityEngine.UI;
using TabTale;
using TabTale.Plugins.Ads;

public class SelectStagePopup : GameView
{
    #region 注入
    [Inject]
    public CocoUIButtonClickSignal UiButtonClickSignal { get; set; }
    [Inject]
    public GameGlobalData GlobalData { get; set; }
    #endregion

    [SerializeField] private GameObject _trainingSelect;
    [SerializeField] private GameObject _fansSelect;
    [SerializeField] private GameObject _judgesSelect;
    [SerializeField] private GameObject[] _buttonItem;
    [SerializeField] private GameObject _dialogItem;
    [SerializeField] private GameObject _backButton;
    [SerializeField] private Transform _backBtnShowPos;
    [SerializeField] private Transform _backBtnHidePos;
    [SerializeField] private Text _dialogNpc;
    /// <summary>
    /// Kept so Hide can stop a show sequence that is still running before the hide starts.
    /// </summary>
    private Coroutine _showCoroutine;
    private float _time = 0.3f;
    bool _isClickEnable = true;
    
    protected override void AddListeners()
    {
        base.AddListeners(); 
        UiButtonClickSignal.AddListener(OnButtonClick);
    }

    protected override void RemoveListeners()
    {
        UiButtonClickSignal.RemoveListener(OnButtonClick);
        base.RemoveListeners();
    }

    protected override void Start()
    {
        base.Start();
        Init();
    }

    /// <summary>
    /// Each stage button sets CurShootType before entering the CoverShoot scene. "photoBack"
    /// disables touch and hides the popup.
    /// </summary>
    private void OnButtonClick(CocoUINormalButton button)
    {
        switch (button.ButtonKey)
        {
            case "training":
                // The button keys don't match the enum names: "fans" maps to Girls and "judges"
                // maps to Boys below.
                GlobalData.CurShootType = CoverShootType.Training;
                _trainingSelect.SetActive(true);
                EntryCoverShoot();
                break;

            case "fans":
                GlobalData.CurShootType = CoverShootType.Girls;
                _fansSelect.SetActive(true);
                EntryCoverShoot();
                break;

            case "judges":
                GlobalData.CurShootType = CoverShootType.Boys;
                _judgesSelect.SetActive(true);
                EntryCoverShoot();
                break;

            case "photoBack":

                // Touch stays off until HideCoroutine's animations end and it sets TouchEnable
                // back to true.
                CocoMainController.Instance.TouchEnable = false;
                Hide(() => { });

                break;
        }
    }

    private void EntryCoverShoot()
    {
        CocoMainController.EnterScene(TallenorSceneID.CoverShoot);
    }

    private void Init()
    {
        _dialogNpc.text = GameLocalization.Get("txt_npc_pr_text_01");
        
        // Items start at zero scale, and ShowCoroutine tweens each one up to full scale.
        _dialogItem.transform.localScale = Vector3.zero;

        for (int i = 0; i < _buttonItem.Length; i++)
        {
            _buttonItem[i].transform.localScale = Vector3.zero;
        }
    }

    public void Show()
    {
        _showCoroutine = StartCoroutine(ShowCoroutine());
    }

    private void Hide(Action endAction)
    {
        if(_showCoroutine != null)
            StopCoroutine(_showCoroutine);
        StartCoroutine(HideCoroutine(endAction));
    }
    
    private IEnumerator ShowCoroutine()
    {
        LeanTween.moveLocalY(_backButton, _backBtnShowPos.localPosition.y, _time);

        ShowDialog(_dialogItem, _time);
        
        // Waits twice the tween time (0.6 s with the default 0.3) so the dialog has finished
        // growing before the buttons start.
        yield return new WaitForSeconds(_time * 2);
        
        // Indexes 0 to 3 are used directly, so _buttonItem needs at least four entries or this
        // throws an IndexOutOfRangeException.
        ShowItem(_buttonItem[0], _time);
        yield return new WaitForSeconds(0.05f);
        
        ShowItem(_buttonItem[1], _time);
        yield return new WaitForSeconds(0.05f);
        
        ShowItem(_buttonItem[2], _time);
        yield return new WaitForSeconds(0.05f);
        
        ShowItem(_buttonItem[3], _time);
        yield return new WaitForSeconds(0.05f);
    }

    private IEnumerator HideCoroutine(Action endAction)
    {
        LeanTween.moveLocalY(_backButton, _backBtnHidePos.localPosition.y, _time);
        
        // Buttons hide in the reverse of their show order, 0.05 s apart, then the dialog. The
        // final wait of _time lets the last tween end before touch comes back.
        HideItem(_buttonItem[3], _time);
        yield return new WaitForSeconds(0.05f);
        
        HideItem(_buttonItem[2], _time);
        yield return new WaitForSeconds(0.05f);
        
        HideItem(_buttonItem[1], _time);
        yield return new WaitForSeconds(0.05f);
        
        HideItem(_buttonItem[0], _time);
        yield return new WaitForSeconds(0.05f);
        
        HideItem(_dialogItem, _time);

        yield return new WaitForSeconds(_time);
        
        CocoMainController.Instance.TouchEnable = true;

        // endAction must not be null, because it is invoked without a check; the click handler
        // passes an empty lambda.
        endAction.Invoke();
    }
    
    private void ShowItem(GameObject obj, float time = 0.3f)
    {
        LeanTween.scale(obj, Vector3.one, time).setEase(LeanTweenType.easeInSine);
    }
    
    private void ShowDialog(GameObject obj, float time = 0.3f)
    {
        LeanTween.scale(obj, Vector3.one, time).setEase(LeanTweenType.easeInOutQuad);
    }
    
    private void HideItem(GameObject obj, float time = 0.3f)
    {
        LeanTween.scale(obj, Vector3.back, time).setEase(LeanTweenType.easeInSine);
    }
    
    /// <summary>
    /// Sets the image fully transparent, then tweens it to opaque white over 0.5 s.
    /// </summary>
    private void FadeInImage(Image image)
    {
        image.color = Color.clear;
        LeanTween.color(image.gameObject, Color.white, 0.5f);
    }
    
    private void FadeOutImage(Image image)
    {
        image.color = Color.white;
        LeanTween.color(image.gameObject, Color.clear, 0.5f);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        CocoMainController.Instance.TouchEnable = true;
    }
}
