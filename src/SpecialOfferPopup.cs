/*
 * Shows a timed special offer with its price next to the full-version price, counting down to a
 * stored end time and closing itself when that time passes. The panel flies out from the clicked
 * button's position when shown and moves back there when closed. It listens for store updates
 * while its listeners are registered and hides the timer once the pack is bought. Close dispatches
 * a "Close" store click before the base close.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using TabTale;
using ZenmeNia;
using Game;

public class SpecialOfferPopup : CocoGenericPopupBase
{
	[Inject]
	public StoreClickSignal storeClickSignal{ get; set;}

	[Inject]
	public GameGlobalData gameGlobalData { get; set; }

	[SerializeField]
	private Text m_NormalPrice;

	[SerializeField]
	private Text m_OriginPrice;

	[Inject]
	public CocoStoreUpdateStateSignal storeUpdateSignal{ get; set; }

	[SerializeField]
	private  Text timeText;

	[Inject]
	public CocoStoreControl m_StoreControl { get; set; }
	public GameObject reparentUis;

	protected override void Start ()
	{
		// Moves these UI elements under the animated panel so they travel with it; done before the
		// prices fill and before base Start.
		reparentUis.transform.SetParent(m_ScaleParent.transform);
		UpdatePrice();
		base.Start();
	}

	protected override void OnShowFinished ()
	{
		base.OnShowFinished ();
		// The countdown starts only after the show animation ends.
		StartCoroutine(WaitForEndTime());
	}

	private void UpdatePrice()
	{
		string priceString = m_StoreControl.GetPriceString(TallenorStoreID.SpecialOffer);

		if (!string.IsNullOrEmpty(priceString))
		{
			m_NormalPrice.text = priceString;
		}

		string priceStringOrigin = m_StoreControl.GetPriceString(TallenorStoreID.FullVersion);

		if (!string.IsNullOrEmpty(priceStringOrigin))
		{
			m_OriginPrice.text = priceStringOrigin;
		}
	}

	[Inject]
	public GameRecordStateModel recordStateModel { get; set; }

	/// <summary>
	/// Recomputed on every read from the stored end time and the local clock, so the value is
	/// always current.
	/// </summary>
	private TimeSpan timeRemaining
	{
		get
		{
			var time =recordStateModel.specialOfferTime - DateTime.Now;
			return time;
		}
	}

	private IEnumerator WaitForEndTime()
	{
		while (timeRemaining.TotalSeconds >= 0)
		{
			// A remaining span of 1 h 2 min 5 s shows as 01:02:05; the text refreshes once per
			// second.
			timeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeRemaining.Hours, timeRemaining.Minutes, timeRemaining.Seconds);
			yield return new WaitForSeconds(1);
		}

		// Reached once the span goes negative, so the popup closes itself when the offer expires.
		CloseBtnClick();
	}
	protected override void CloseBtnClick ()
	{
		storeClickSignal.Dispatch("Close");
		base.CloseBtnClick ();
		if(GameObject.FindWithTag("UICamera") != null)
		{
			// Moves the panel back to StartPos, the point ShowPopup worked out, so it returns
			// toward the button it came from.
			LeanTween.move(m_ScaleParent.gameObject, StartPos,mNormalAniTime).setEase(LeanTweenType.easeInOutSine);
		}
	}

	protected override void OnButtonClickWithButtonId (TallenorUIButtonID buttonID)
	{
		switch (buttonID)
		{
		case TallenorUIButtonID.Popup_Close:
			CloseBtnClick();
			break;
		}
	}

	protected override void OnButtonClickWithButtonName (string buttonName)
	{
		switch (buttonName)
		{
		case "SpecialFV":
			break;
		}
	}

	protected override void ShowPopup()
	{
		base.ShowPopup ();
		if(GameObject.FindWithTag("UICamera") != null)
		{
			Vector3 positioOnScreen = CocoMainController.UICamera.WorldToScreenPoint(m_ClickButtonPos);
			// Converts the button's position from UI camera space to screen space, then into the
			// dialog camera's world space, giving the panel its starting point.
			StartPos = GameObject.Find("DialogCanvas Camera").GetComponent<Camera>().ScreenToWorldPoint(positioOnScreen);
			if(m_ClickButtonPos == Vector3.zero)
			{
				// A zero m_ClickButtonPos means no button position was given, so the panel starts
				// where it already is and does not visibly travel.
				StartPos = m_ScaleParent.transform.position;
			}
			Vector3 lastpos = m_ScaleParent.transform.position;
			m_ScaleParent.transform.position = StartPos;
			LeanTween.move(m_ScaleParent.gameObject, lastpos,mNormalAniTime).setEase(LeanTweenType.easeInOutSine);
		}
	}

	protected override void AddListeners()
	{
		base.AddListeners();
		storeUpdateSignal.AddListener(StoreUpdateEvent);
	}

	protected override void RemoveListeners()
	{
		storeUpdateSignal.RemoveListener(StoreUpdateEvent);
		base.RemoveListeners();
	}

	private void StoreUpdateEvent()
	{
		// Only the timer is hidden; the popup stays open and the countdown keeps running.
		if (isPackPurchased)
		{
			timeText.gameObject.SetActive(false);
		}
	}

	private bool isPackPurchased
	{
		get
		{
			return gameGlobalData.IsPurchased(TallenorStoreID.SpecialOffer);
		}
	}

	public Vector3 m_ClickButtonPos = Vector3.zero;
	private Vector3 StartPos;
}
