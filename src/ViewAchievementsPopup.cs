/*
 * Popup whose "showachievement" button closes it and then opens the unmasked AchievementPopup.
 */
using UnityEngine;
using Game;
using ZenmeNia;
using TabTale;

public class ViewAchievementsPopup : CocoGenericPopupBase {
   
	protected override void OnButtonClickWithButtonName(string buttonName)
	{
		base.OnButtonClickWithButtonName(buttonName);
		if (buttonName.Equals("showachievement"))
		{
			 
		 	// onClose is assigned before CloseBtnClick so the next popup opens once this one has
		 	// closed.
		 	this.onClose = () => {
				CocoMainController.ShowPopup("AchievementPopup",IModalMaskType.NonMasked,CocoAudioID.None);
			};
			this.CloseBtnClick();
	       }
	}
}
