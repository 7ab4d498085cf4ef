/*
 * On click, opens the popup named by ButtonKey with MaskType; an empty key makes the click do
 * nothing, base handling included.
 */
using UnityEngine;
using ZenmeNia;

public class GamePopupButton : CocoUINormalButton {

    public TabTale.IModalMaskType MaskType;

    protected override void OnClick()
    {
        if (!string.IsNullOrEmpty(ButtonKey))
        {
            base.OnClick();
            CocoMainController.ShowPopup(ButtonKey, MaskType);
        }
    }
}
