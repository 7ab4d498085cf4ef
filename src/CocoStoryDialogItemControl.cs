/*
 * Shows one story dialog bubble: it slides in from the side, shows a series of localized lines one
 * at a time, and waits for each line to be dismissed before sliding back out. Show drives the full
 * sequence. Init applies the data and plays the slide-in. Then, for each line, the text root pops
 * in, the optional auto-close and tip coroutines start, the code polls every frame until
 * mIsDialogShowing is false, and the text shrinks away. OnButtonClick is the one place a line is
 * dismissed. Mask clicks, the timer and the back key each set a reason flag first and then call
 * it. Show reads those flags to decide whether pButtonClose runs, and ControlShow is a one-line
 * variant chosen by index.
 */
using UnityEngine;
using System.Collections;

using TabTale;
using UnityEngine.UI;
using System;
using ZenmeNia;
using ZenmeNia.Localization;

public class CocoStoryDialogItemControl : GameView, IBackButtonListener
{
	[SerializeField]
	private Image m_HeadIcon;
	[SerializeField]
	public Transform m_TextTransform;
	[SerializeField]
	private GameObject m_Tip;
	[SerializeField]
	private Image m_Button;
	[SerializeField]
	private Text m_text;
	[SerializeField]
	private Text m_NameText;
	[SerializeField]
	private GameObject m_Close;
	[SerializeField]
	private GameObject m_HandImage;


	[SerializeField]
	private RectTransform m_ImageTxtBg;

	public bool m_autoAdjust = false;


	/// <summary>
	/// Copied from the data in Init; OnMaskClick does nothing while this is false.
	/// </summary>
	private bool mCanClickMaskClose = true;

	/// <summary>
	/// True only while a line is fully shown and can be dismissed. Show and ControlShow poll it
	/// each frame, and OnButtonClick clears it. Because OnButtonClick ignores calls while it is
	/// false, a second dismissal of the same line, such as the timer firing after a tap, does
	/// nothing.
	/// </summary>
	private bool mIsDialogShowing = false;
	private Action m_ButtonClickAction;
	/// <summary>
	/// Kept so CleanCoroutine can stop a pending timer or tip once the line is dismissed early.
	/// </summary>
	private Coroutine AutoCloseCoroutine = null;
	private Coroutine ShowTipCoroutine = null;


	/// <summary>
	/// Records which path dismissed the current line. Show clears these between lines only when
	/// another line follows, so after the last line they still tell how the dialog ended.
	/// </summary>
	private bool isClickMaskClose = false;
	private bool isAutoClose = false;
	private bool isBackButtonClose = false;
	/// <summary>
	/// When false, the back key is swallowed without closing anything.
	/// </summary>
	private bool isBackButtonResponse = true;
	//Injects
	[Inject]
	public BackButtonService backButtonService {get;set;}

	 
	[Inject]
	public Game.GameGlobalData gameGlobalData{get;set;}

	[Inject]
	public ZenmeNia.CocoRoleControl roleControl { get; set;}

    public Image button
    {
        get
        {
            return m_Button;
        }

    }

	public IEnumerator Init (CocoStoryDialogDataModel pData)
	{
		mCanClickMaskClose = pData.canClickMaskClose;
		m_ButtonClickAction = pData.m_buttonClickAction;
		isBackButtonResponse = pData.BackEventResponse;
		if (m_Close != null && !pData.canClickDialogClose)
		{

			// Hidden by zero scale rather than deactivation, so SetDialogCloseState can bring it
			// back with scale one.
			m_Close.transform.localScale = Vector3.zero;
		}

		if(pData.buttonEnable)
		{
			// The tip sits at an offset from the button: a button at (100, 0) puts the tip at
			// (150, -25). It stays hidden until ShowTip runs.
			Vector2 tPosition = m_Button.transform.localPosition;
			tPosition.x += 50;
			tPosition.y -= 25;
			m_Tip.transform.localPosition = tPosition;
		}
        // 如果角色名字不存在 则隐藏掉
        if (!string.IsNullOrEmpty(pData.name))
        {
            m_NameText.text = pData.name;
        }
        else
        {
            m_NameText.transform.parent.gameObject.SetActive(false);
        }
		m_Tip.SetActive(false);
		m_Button.gameObject.SetActive(pData.buttonEnable);

		if (!string.IsNullOrEmpty(pData.headIconPath))						//头像存在与否
		{
			m_HeadIcon.sprite = Resources.Load<Sprite>(pData.headIconPath);
			m_HeadIcon.SetNativeSize();
		}
		else
		{
			m_HeadIcon.gameObject.SetActive(false);
		}
		if(CocoLanguageSetting.Language == CocoLanguage.English)
		{
			m_text.fontSize = pData.englishFontSize;
		}
		else
		{
			m_text.fontSize = pData.chineseFontSize;
		}

		transform.localScale = Vector3.one;
		this.m_TextTransform.localPosition = pData.TextRootPosition;
		// Zero scale lets Show pop the text in with its first scale tween.
		this.m_TextTransform.localScale = Vector3.zero;
		yield return StartCoroutine(InAnimation(pData));
	}
		
	/// <summary>
	/// pClose always runs after the slide-out. pButtonClose runs only when buttonEnable is set and
	/// the last line was closed by a button click rather than by the timer, the mask or the back
	/// key.
	/// </summary>
	public IEnumerator Show(CocoStoryDialogDataModel pData, Action pButtonClose = null, Action pClose = null)
	{
		if(pData.backEvent)
		{
			SubscribeToBackButtonEvent();
		}
		yield return Init(pData);
		string tText = String.Empty;
		for (var i = 0; i < pData.contentTexts.Length; i++)
		{
			tText = GameLocalization.Get(pData.contentTexts[i]);
			m_text.text = tText;

            if (m_autoAdjust)
            {
                // Grows the background to keep 40 units of padding and never shrinks it. Example:
                // background 100 and text 90 gives 60 < 90, so the height becomes 130.
                if (m_ImageTxtBg != null && (m_ImageTxtBg.GetHeight() - 40) < m_text.preferredHeight)
                {
                    m_ImageTxtBg.SetHeight(m_text.preferredHeight + 40);
                }

            }

           CocoAudio.PlaySound("sound_effect/button_click_14");
			 LeanTween.scale(this.m_TextTransform.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
			// Waits 0.31 s, just past the 0.3 s tween, so the line becomes dismissable only after
			// it is fully shown.
			yield return new WaitForSeconds(0.31f);
			mIsDialogShowing = true;
			if(pData.autoClose)
			{
				AutoCloseCoroutine = StartCoroutine(AutoClose(pData));
			}

			if(pData.tipEnable)
			{
				ShowTipCoroutine = StartCoroutine(ShowTip(pData));
			}
			while (mIsDialogShowing)
			{
				yield return new WaitForEndOfFrame();
			}

            if (this.m_TextTransform != null)
			{
				 LeanTween.scale(this.m_TextTransform.gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.linear);
			}
			yield return new WaitForSeconds(0.31f);
			if( (pData.contentTexts.Length - i) > 1 )
			{
				isBackButtonClose = false;
				isAutoClose = false;
				isClickMaskClose = false;
			}
		}

		yield return OutAnimation(pData);
		UnSubscribeFromBackButtonEvent();
		if (!isAutoClose && !isClickMaskClose && pData.buttonEnable && !isBackButtonClose)
		{
			if (pButtonClose != null)
			{
				pButtonClose();
			}
		}
		if(pClose != null)
		{
			pClose();
		}
	}

	public void SetDialogCloseState(bool pState)
	{
		if(pState)
		{
			m_Close.transform.localScale =Vector3.one;
		}
		else
		{
			m_Close.transform.localScale = Vector3.zero;
		}
	}
		
	/// <summary>
	/// The single dismissal path. Clearing the flag releases the wait loop in Show or ControlShow,
	/// and pending timers are stopped. The data's click action runs for every dismissal, including
	/// auto, mask and back.
	/// </summary>
	public void OnButtonClick()
	{
		if (!mIsDialogShowing) {
			return;
		}
		CocoAudio.PlaySound("sound_effect/button_click_14");
		mIsDialogShowing = false;
		CleanCoroutine();
		if (m_Tip != null)
		{
			m_Tip.SetActive(false);
		}
		if(m_ButtonClickAction != null)
		{
			m_ButtonClickAction();
		}

	}

	/// <summary>
	/// The reason flag is set before OnButtonClick so that Show can skip pButtonClose.
	/// </summary>
	public void OnMaskClick()
	{
		if (!mCanClickMaskClose)
		{
			return;
		}
		if (mIsDialogShowing)
		{
			isClickMaskClose = true;
			OnButtonClick();
		}
	}

	/// <summary>
	/// Rechecks after the wait because the line may already be gone; usually CleanCoroutine stops
	/// this coroutine first.
	/// </summary>
	public IEnumerator AutoClose(CocoStoryDialogDataModel pData)
	{
		yield return new WaitForSeconds(pData.autoCloseTime);
		if (mIsDialogShowing)
		{
			isAutoClose = true;
			OnButtonClick();
		}
	}

	private IEnumerator ShowTip(CocoStoryDialogDataModel pData)
	{
		yield return new WaitForSeconds(pData.tipDelayTime);
		m_Tip.SetActive(true);
	}

	/// <summary>
	/// Shows only contentTexts[pCount], without Init or slide animations, and quietly exits if the
	/// index is out of range or the localized text is empty. The back key is subscribed per call
	/// and removed after the shrink, and the flags reset at the end because each call covers one
	/// line.
	/// </summary>
	public IEnumerator ControlShow(CocoStoryDialogDataModel pData,int pCount)
	{
		// Stops timers or tips left over from an earlier line before starting this one.
		CleanCoroutine();
		if(pData.contentTexts.Length <= pCount)
		{
			yield break;
		}
		var tText = pData.contentTexts[pCount];
		tText = GameLocalization.Get(tText);
		if(string.IsNullOrEmpty(tText))
		{
			yield break;
		}
		if(pData.backEvent)
		{
			SubscribeToBackButtonEvent();
		}
		m_text.text = tText;
		CocoAudio.PlaySound("sound_effect/button_click_14");
		LeanTween.scale(this.m_TextTransform.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
		yield return new WaitForSeconds(0.31f);
		mIsDialogShowing = true;
		if(pData.autoClose)
		{
			AutoCloseCoroutine = StartCoroutine(AutoClose(pData));
		}

		if(pData.tipEnable)
		{
			ShowTipCoroutine = StartCoroutine(ShowTip(pData));
		}
		while (mIsDialogShowing)
		{
			yield return new WaitForEndOfFrame();
		}
		CleanCoroutine();
		if (this.m_TextTransform == null)
		{
			yield break;
		}
		LeanTween.scale(this.m_TextTransform.gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.linear);
		yield return new WaitForSeconds(0.31f);
		UnSubscribeFromBackButtonEvent();

		isBackButtonClose = false;
		isAutoClose = false;
		isClickMaskClose = false;
	}

	private void CleanCoroutine()
	{
		// Skips stopping when the component is destroyed or inactive. Unity's overloaded null
		// check makes this != null false for a destroyed object.
		if(this != null && gameObject != null && gameObject.activeInHierarchy)
		{
			if (AutoCloseCoroutine != null)
			{
				StopCoroutine(AutoCloseCoroutine);
				AutoCloseCoroutine = null;
			}
			if (ShowTipCoroutine != null)
			{
				StopCoroutine(ShowTipCoroutine);
				ShowTipCoroutine = null;
			}
		}

	}

	public void SubscribeToBackButtonEvent()
	{
		backButtonService.AddListener(this);
	}

	public void UnSubscribeFromBackButtonEvent()
	{
		backButtonService.RemoveListener(this);
	}

	/// <summary>
	/// Returns true in every case, whether or not it closed the line.
	/// </summary>
	public bool HandleBackButtonPress()
	{
		return ProcessBackkeyEvent();
	}

	protected virtual bool ProcessBackkeyEvent()
	{
		if(!isBackButtonResponse) return true;  // 有些地方，返回不让点击
		// The isBackButtonClose check keeps repeated back presses on the same line from dismissing
		// it again.
		if (mIsDialogShowing && !isBackButtonClose)
		{
			isBackButtonClose = true;
			Debug.LogError("ProcessBackkeyEvent");
			OnButtonClick();
		}
		return true;
	}


	/// <summary>
	/// Starts 1000 units further out on the side of the target x, then slides to the target over
	/// 0.3 s. A target of -300 starts at -1300, and a target of 200 starts at 1200; 0 counts as the
	/// right side.
	/// </summary>
	IEnumerator InAnimation(CocoStoryDialogDataModel tData)
	{
		Vector3 tOriginPosition = tData.itemRootPosition;

        if (tOriginPosition.x >= 0)
        {
            tOriginPosition.x = tOriginPosition.x + 1000;
        }
        else
        {
            tOriginPosition.x = tOriginPosition.x - 1000;
        }


        transform.localPosition = tOriginPosition;

        LeanTween.moveLocalX(this.gameObject, tData.itemRootPosition.x, 0.3f);

        if (!tData.isUIRole)
        {
            // For non-UI roles, the child camera tweens to local x 0 on either side.
            var tCamera = this.gameObject.GetComponentInChildren<Camera>();
			if(tCamera != null)
			{
				if(tData.ItemPerfabType == StoryPerfabType.Left)
				{
					LeanTween.moveLocalX(tCamera.gameObject, 0, 0.3f);
				}
				else
				{
					LeanTween.moveLocalX(tCamera.gameObject, 0, 0.3f);
				}
			}
        }
		yield return new WaitForSeconds(0.3f);
	}

	/// <summary>
	/// Mirrors InAnimation by sliding out to the same offscreen x; the camera goes to 15 for Left
	/// and to -15 otherwise.
	/// </summary>
	public IEnumerator OutAnimation(CocoStoryDialogDataModel tData)
	{
		Vector3 tOriginPosition = tData.itemRootPosition;

		if (tOriginPosition.x >= 0)
		{
			tOriginPosition.x = tOriginPosition.x + 1000;
		}
		else
		{
			tOriginPosition.x = tOriginPosition.x - 1000;
		}
        LeanTween.moveLocalX(this.gameObject, tOriginPosition.x, 0.3f);

		if (!tData.isUIRole)
        {
            var tCamera = this.gameObject.GetComponentInChildren<Camera>();

			if(tCamera != null)
			{
				if(tData.ItemPerfabType == StoryPerfabType.Left)
				{
					LeanTween.moveLocalX(tCamera.gameObject, 15, 0.3f);
				}
				else
				{
					LeanTween.moveLocalX(tCamera.gameObject, -15, 0.3f);
				}
			}

        }
		yield return new WaitForSeconds(0.3f);
	}

	/// <summary>
	/// Spawns a 3D role only when there is no head icon and a child camera exists. The role is
	/// parented beside the camera and looked up by the config ID, so repeated calls return early
	/// instead of creating duplicates.
	/// </summary>
	public void CreateRole(CocoStoryDialogDataModel pData)
	{
		if(!string.IsNullOrEmpty(pData.headIconPath))
		{
			return;
		}
		var tCamera = this.GetComponentInChildren<Camera>();
		if(tCamera == null)
		{
			return;
		}
		var tRoleID = gameGlobalData.GetRoleConfigID(pData.gameRoleID); ;
		var tTf = tCamera.transform.parent.Find(tRoleID);
		if(tTf != null)
		{
			return;
		}
		CocoRoleEntity tRole = roleControl.CreateTempRole( gameGlobalData.GetRoleConfigID (pData.gameRoleID), tRoleID, tCamera.transform.parent, false);
		// Left roles stand at x -15 turned 145 degrees; others stand at x 16 turned -145 degrees,
		// mirroring each other.
		tRole.transform.localScale = Vector3.one * 30;
		if(pData.ItemPerfabType == StoryPerfabType.Left)
		{
			tRole.transform.localPosition = new Vector3(-15f, -40f, 50f);
			tRole.transform.localEulerAngles = new Vector3(0f, 145f, 0f);
		}
		else
		{
			tRole.transform.localPosition = new Vector3(16f, -40f, 50f);
			tRole.transform.localEulerAngles = new Vector3(0f, -145f, 0f);
		}
		var tData = new StoryAnimationData();
		tData.SetPoseEnable(true);
        tRole.Animation.SetAnimationData(tData);
	}	

	/// <summary>
	/// Removes the back listener so the service no longer holds this destroyed view, then cancels
	/// tweens on this object and stops its coroutines.
	/// </summary>
	protected override void OnDestroy()
	{
		if (m_HeadIcon != null)
		{
			//准备释放掉GameObject，赋空为了解决内存泄漏
			m_HeadIcon.sprite = null;
		}

		m_Button = null;

		UnSubscribeFromBackButtonEvent();

		StopAllCoroutines();
		AutoCloseCoroutine = null;
		ShowTipCoroutine = null;

		LeanTween.cancel(this.gameObject);
		this.StopAllCoroutines();
		base.OnDestroy();
	}
}
