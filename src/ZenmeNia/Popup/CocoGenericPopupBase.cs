using System;
using System.Collections;
using Game;
using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A popup opened by CocoMainController.ShowPopup (the modality manager makes it from its
	/// prefab). On Start it runs Init and ShowPopup, which grows m_ScaleParent in and then calls
	/// OnShowFinished. CloseBtnClick shrinks it out and then ClosePopup runs onClose, dispatches
	/// CocoPopupClosedSignal with the popup's name and removes it. Clicks come to
	/// OnButtonClickWithButtonId (Popup_Close closes) and OnButtonClickWithButtonName; the back
	/// button closes it; CocoRemovePopupSignal closes it at once.
	/// </summary>
	public class CocoGenericPopupBase : GameView, IBackButtonListener
	{
		[Inject]
		public CocoUIButtonClickSignal uiButtonClickSignal { get; set; }

		[Inject]
		public CocoPopupClosedSignal popupClosedSignal { get; set; }

		[Inject]
		public CocoRemovePopupSignal removePopupSignal { get; set; }

		[Inject]
		public BackButtonService backButtonService { get; set; }

		/// <summary>The node scaled in on show and out on close.</summary>
		[SerializeField]
		protected GameObject m_ScaleParent;

		/// <summary>Seconds the show and close tweens take.</summary>
		[SerializeField]
		protected float mNormalAniTime = 0.3f;

		/// <summary>Runs when the popup has closed.</summary>
		public Action onClose;

		protected CocoMainController m_MainController;

		bool m_Closing;
		bool m_Closed;

		/// <summary>The name the popup was opened by (its prefab's name).</summary>
		public string PopupName
		{
			get { return gameObject.name.Replace("(Clone)", string.Empty); }
		}

		protected override void Start()
		{
			base.Start();
			m_MainController = CocoMainController.Instance;
			Init();
			ShowPopup();
		}

		protected virtual void Init()
		{
		}

		protected virtual void ShowPopup()
		{
			if (m_ScaleParent == null)
			{
				OnShowFinished();
				return;
			}
			StartCoroutine(ScaleTo(Vector3.zero, Vector3.one, OnShowFinished));
		}

		protected virtual void OnShowFinished()
		{
		}

		/// <summary>The close button: shrinks the popup out, then closes it.</summary>
		protected virtual void CloseBtnClick()
		{
			if (m_Closing)
				return;
			m_Closing = true;
			if (m_ScaleParent == null)
			{
				ClosePopup();
				return;
			}
			StartCoroutine(ScaleTo(m_ScaleParent.transform.localScale, Vector3.zero, ClosePopup));
		}

		/// <summary>Scales m_ScaleParent over mNormalAniTime (real time, eased in and out), then calls done.</summary>
		IEnumerator ScaleTo(Vector3 from, Vector3 to, Action done)
		{
			Transform target = m_ScaleParent.transform;
			float elapsed = 0f;
			while (elapsed < mNormalAniTime)
			{
				float t = elapsed / mNormalAniTime;
				target.localScale = Vector3.Lerp(from, to, t * t * (3f - 2f * t));
				yield return null;
				elapsed += Time.unscaledDeltaTime;
			}
			target.localScale = to;
			done();
		}

		/// <summary>Closes at once: onClose, CocoPopupClosedSignal, and the popup goes.</summary>
		protected virtual void ClosePopup()
		{
			if (m_Closed)
				return;
			m_Closed = true;
			m_Closing = true;
			if (onClose != null)
				onClose();
			if (popupClosedSignal != null)
				popupClosedSignal.Dispatch(PopupName);
			if (this != null && gameObject != null)
				Destroy(gameObject);
		}

		#region Buttons

		protected override void AddListeners()
		{
			base.AddListeners();
			uiButtonClickSignal.AddListener(OnUIButtonClick);
			removePopupSignal.AddListener(ClosePopup);
			backButtonService.AddListener(this);
		}

		protected override void RemoveListeners()
		{
			uiButtonClickSignal.RemoveListener(OnUIButtonClick);
			removePopupSignal.RemoveListener(ClosePopup);
			backButtonService.RemoveListener(this);
			base.RemoveListeners();
		}

		void OnUIButtonClick(CocoUINormalButton button)
		{
			if (m_Closing || !button.transform.IsChildOf(transform))
				return;
			if (button.UseButtonID)
				OnButtonClickWithButtonId(button.ButtonID);
			else
				OnButtonClickWithButtonName(button.ButtonKey);
		}

		protected virtual void OnButtonClickWithButtonId(TallenorUIButtonID buttonID)
		{
			if (buttonID == TallenorUIButtonID.Popup_Close)
				CloseBtnClick();
		}

		protected virtual void OnButtonClickWithButtonName(string buttonName)
		{
		}

		public bool HandleBackButtonPress()
		{
			return OnBackButtonPress();
		}

		/// <summary>Back closes the popup (taken and ignored while touch is off).</summary>
		protected virtual bool OnBackButtonPress()
		{
			if (m_MainController != null && !m_MainController.TouchEnable)
				return true;
			CloseBtnClick();
			return true;
		}

		#endregion
	}
}
