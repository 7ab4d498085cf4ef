using System;
using Game;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ZenmeNia
{
	/// <summary>
	/// A UI button named by an id (ButtonID) or a key (ButtonKey). Pressed and released (the pointer
	/// down and up), it plays its press (OnButtonPress: shrinks while held); clicked, it calls OnClick,
	/// whose base plays the click sound and dispatches CocoUIButtonClickSignal with the button (the
	/// scene manager turns that into OnButtonClickWithButtonId / ...WithButtonName) and
	/// CocoUIButtonTriggerClickSignal with its id and key, then tells OnClickEvent. Touches are taken only while
	/// IsTouchEnabled (the main controller's TouchEnable); a click that ends a drag is dropped.
	/// </summary>
	public class CocoUINormalButton : GameView, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
	{
		const float PressScale = 0.9f;

		[SerializeField]
		protected TallenorUIButtonID m_ButtonID = TallenorUIButtonID.None;

		[SerializeField]
		protected string m_ButtonKey;

		/// <summary>The sound of a click (None: silent).</summary>
		[SerializeField]
		protected CocoAudioID m_ClickAudio = CocoAudioID.Button_Click_01;

		/// <summary>The scale the button rests at (taken on Start); the press shrinks from it.</summary>
		protected Vector3 m_OriginalScale = Vector3.one;

		protected bool m_IsPressed;

		/// <summary>Set by a drag since the last press, so the click that ends it is dropped.</summary>
		protected bool m_DraggedSincePress;

		Image m_MainImage;

		/// <summary>Told of each click (after the click signals).</summary>
		public event Action<CocoUINormalButton> OnClickEvent;

		[Inject]
		public CocoUIButtonClickSignal buttonClickSignal { get; set; }

		[Inject]
		public CocoUIButtonTriggerClickSignal buttonTriggerClickSignal { get; set; }

		public TallenorUIButtonID ButtonID
		{
			get { return m_ButtonID; }
			set { m_ButtonID = value; }
		}

		public string ButtonKey
		{
			get { return m_ButtonKey; }
			set { m_ButtonKey = value; }
		}

		/// <summary>True when the button is named by its id (not None) rather than its key.</summary>
		public bool UseButtonID
		{
			get { return m_ButtonID != TallenorUIButtonID.None; }
		}

		/// <summary>The button's own image.</summary>
		protected Image MainImage
		{
			get
			{
				if (m_MainImage == null)
					m_MainImage = GetComponent<Image>();
				return m_MainImage;
			}
		}

		protected override void Start()
		{
			base.Start();
			m_OriginalScale = transform.localScale;
		}

		/// <summary>Whether the button takes touches now.</summary>
		protected virtual bool IsTouchEnabled
		{
			get
			{
				CocoMainController controller = CocoMainController.Instance;
				return isActiveAndEnabled && (controller == null || controller.TouchEnable);
			}
		}

		#region Pointer

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (!IsTouchEnabled)
				return;
			m_IsPressed = true;
			m_DraggedSincePress = false;
			OnButtonPress(true);
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (!m_IsPressed)
				return;
			m_IsPressed = false;
			OnButtonPress(false);
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (m_DraggedSincePress || !IsTouchEnabled)
				return;
			OnClick();
		}

		#endregion

		/// <summary>Pressed (true) or released (false): the button shrinks while held.</summary>
		protected virtual void OnButtonPress(bool press)
		{
			transform.localScale = press ? m_OriginalScale * PressScale : m_OriginalScale;
		}

		/// <summary>The click: the sound, then the click signals.</summary>
		protected virtual void OnClick()
		{
			if (m_ClickAudio != CocoAudioID.None)
				CocoAudio.PlaySound(m_ClickAudio);
			if (buttonClickSignal != null)
				buttonClickSignal.Dispatch(this);
			if (buttonTriggerClickSignal != null)
				buttonTriggerClickSignal.Dispatch(new CocoUIButtonIDProperty(m_ButtonID, m_ButtonKey));
			if (OnClickEvent != null)
				OnClickEvent(this);
		}
	}
}
