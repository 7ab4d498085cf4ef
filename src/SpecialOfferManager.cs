/*
 * Runs the map button for a time-limited special offer. StartCheckProgress starts a loop that
 * ticks once per second. After the third session and more than 40 units of game duration, the loop
 * opens a 24-hour window once, tracked by a stored key. While the window runs, it shows the button
 * with an hh:mm:ss countdown and auto-opens the popup once. When the window ends, it hides the
 * button. Buying the full version or the offer stops the loop and hides the button, and clicks
 * open the popup by hand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using TabTale;
using Game;

public class ShowTaskTextSignal : strange.extensions.signal.impl.Signal { }
public class SpecialOfferManager : CocoUINormalButton
{
    [Inject]
    public GameGlobalData globalData { get; set; }
    [Inject]
    public CocoPopupClosedSignal popupCloseSignal{ get; set; }
    [Inject]
    public GameRecordStateModel recordStateModel { get; set; }
    [Inject]
    public CocoGlobalRecordModel globalStateModel { get; set; }
    [Inject]
    public CocoRemovePopupSignal removePopupSignal { get; set; }

	[Inject]
    public CocoStoreUpdateStateSignal storeUpdateSignal { get; set; }

    public GameObject uiBtn;
    public Text timeText;

    int showedSessionNum;
    bool showedPopup;
    bool autoShowPopup;
    bool specialOfferShowed;
    Coroutine waitShowUiCoroutine;
    readonly string specialOfferSessionKey = "specialOfferSessionKey";
    readonly string specialOfferPopupAppearTimes = "specialOfferPopupAppearTimes";

    /// <summary>
    /// Recomputed from DateTime.Now on every read, and negative once the stored offer time has
    /// passed.
    /// </summary>
    TimeSpan timeRemaining
    {
        get { return recordStateModel.specialOfferTime - DateTime.Now; }
    }

    bool isPackPurchased { get { return globalData.IsPurchased(TallenorStoreID.FullVersion) || globalData.IsPurchased(TallenorStoreID.SpecialOffer); } }

    protected override void AddListeners()
    {
        base.AddListeners();
        popupCloseSignal.AddListener(OnPopupClose);
		storeUpdateSignal.AddListener(StoreUpdateEvent);
    }

    protected override void RemoveListeners()
    {
        popupCloseSignal.RemoveListener(OnPopupClose);
		storeUpdateSignal.RemoveListener(StoreUpdateEvent);
        base.RemoveListeners();
    }

    void StoreUpdateEvent()
    {
        if (isPackPurchased) {
            if (waitShowUiCoroutine != null)
            {
                StopCoroutine(waitShowUiCoroutine);
            }
            
            uiBtn.SetActive(false);
        }
    }

    protected override void Start()
    {
        base.Start();
        uiBtn.SetActive(false);
    }

    public void StartCheckProgress()
    {
        if (isPackPurchased) { return; }

        // Unity cannot start a coroutine on an inactive object, so the check loop is not started
        // there.
        if (!gameObject.active) { return; }

        waitShowUiCoroutine = StartCoroutine(WaitShowUiProgress());
    }

    protected override void OnClick()
    {
        StartCoroutine(ShowPopup(false));
    }

    private void OnPopupClose(string key)
    {
        if (key == "SpecialOffer")
        {
            specialOfferShowed = false;
        }
    }

    IEnumerator WaitShowUiProgress()
    {
        while (true)
        {
            if (globalStateModel.SessionNumber > 2 && globalStateModel.GameDuration > 40)
            {
                // The stored "specialOffer" key lets the 24-hour window be created only once.
                if (timeRemaining.TotalSeconds < 0 && !recordStateModel.HasKey("specialOffer"))
                {
                    recordStateModel.SetData("specialOffer", true);

                    recordStateModel.specialOfferTime = DateTime.Now.AddHours(24);
                }
            }
            // show ui
            if (timeRemaining.TotalSeconds >= 0)
            {
                uiBtn.SetActive(true);
                // Five hours, three minutes and nine seconds left shows as "05:03:09".
                timeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeRemaining.Hours, timeRemaining.Minutes, timeRemaining.Seconds);
                // The auto popup opens once: the stored key blocks later sessions, the field
                // blocks this one, and it waits until no other popup is showing.
                if (!showedPopup && !CocoMainController.isPopupShowing && !recordStateModel.HasKey("AutoShowPopup"))
                {
                    recordStateModel.SetData("AutoShowPopup", true);
                    showedPopup = true;
                    StartCoroutine(ShowPopup(true));
                }
            }
            else
            {
                uiBtn.SetActive(false);
                // When the window has ended, the popup is removed if it is still open.
                // OnPopupClose clears this flag when the "SpecialOffer" popup closes.
                if (specialOfferShowed)
                {
                    removePopupSignal.Dispatch();
                }
            }

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Counts the appearance first. An automatic open waits frame by frame until the map's cupid
    /// tween is done and no other popup is showing, then passes this button's position to the
    /// opened popup.
    /// </summary>
    IEnumerator ShowPopup(bool pAuto)
    {
        base.OnClick();
        autoShowPopup = pAuto;
        specialOfferShowed = true;
        AddPopupAppearTime();
        GameMapUI mapUI = GameObject.FindObjectOfType<GameMapUI>();
        if (pAuto)
        {
            while (mapUI.m_cupidTweenShow || CocoMainController.isPopupShowing)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        CocoMainController.ShowPopup("SpecialOffer", IModalMaskType.NonMasked, CocoAudioID.None);
        GameObject.FindObjectOfType<SpecialOfferPopup>().m_ClickButtonPos = transform.position;
    }

    int GetShowedSession
    {
        get
        {
            // The key is created with 0 on first read, so GetInt always finds it.
            if (!recordStateModel.HasKey(specialOfferSessionKey))
            {
                recordStateModel.SetData(specialOfferSessionKey, 0);
            }
            return recordStateModel.GetInt(specialOfferSessionKey);
        }
    }

    void UpdateShowedSession()
    {
        showedSessionNum = globalStateModel.SessionNumber;
        recordStateModel.SetData(specialOfferSessionKey, globalStateModel.SessionNumber);
    }

    int GetPopupApearTimes
    {
        get
        {
            if (!recordStateModel.HasKey(specialOfferPopupAppearTimes))
            {
                recordStateModel.SetData(specialOfferPopupAppearTimes, 0);
            }
            return recordStateModel.GetInt(specialOfferPopupAppearTimes);
        }
    }

    void AddPopupAppearTime()
    {
        // Raises the stored appearance count by one, starting from 0 when no count exists yet.
        recordStateModel.SetData(specialOfferPopupAppearTimes, GetPopupApearTimes + 1);
    }
}
