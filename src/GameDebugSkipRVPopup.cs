using System;
using ZenmeNia;

/// <summary>
/// The debug store mode's question before a purchase: "Skip" grants the item at once
/// (onButtonClicked(true)); any other answer goes on to the normal purchase (false).
/// </summary>
public class GameDebugSkipRVPopup : CocoGenericPopupBase
{
    public Action<bool> onButtonClicked;

    protected override void OnButtonClickWithButtonName(string buttonName)
    {
        base.OnButtonClickWithButtonName(buttonName);
        Answer(buttonName == "Skip");
    }

    protected override void CloseBtnClick()
    {
        Answer(false);
    }

    private void Answer(bool skip)
    {
        Action<bool> handler = onButtonClicked;
        onButtonClicked = null;
        base.CloseBtnClick();
        if (handler != null)
        {
            handler(skip);
        }
    }
}
