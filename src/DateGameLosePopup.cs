using System;
using Game;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// The date-game lose popup ("DateGameLosePopup"): Replay retries the date, Close (or back) gives it
/// up. OnPopupOpen gets the Cupid's slot once the popup has grown in; OnPopupClose gets true for a
/// retry.
/// </summary>
public class DateGameLosePopup : CocoGenericPopupBase
{
    [SerializeField]
    private Transform m_CupidSlot;

    public Action<Transform> OnPopupOpen = (cupidSlot) => { };
    public Action<bool> OnPopupClose = (retry) => { };

    private bool m_Retry;

    protected override void OnShowFinished()
    {
        base.OnShowFinished();
        OnPopupOpen(m_CupidSlot != null ? m_CupidSlot : transform);
    }

    protected override void OnButtonClickWithButtonId(TallenorUIButtonID buttonID)
    {
        if (buttonID == TallenorUIButtonID.Popup_Replay)
        {
            m_Retry = true;
            CloseBtnClick();
            return;
        }
        base.OnButtonClickWithButtonId(buttonID);
    }

    private bool m_CloseReported;

    protected override void ClosePopup()
    {
        if (!m_CloseReported)
        {
            m_CloseReported = true;
            OnPopupClose(m_Retry);
        }
        base.ClosePopup();
    }
}
