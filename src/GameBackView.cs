/*
 * Base view that registers with the injected BackButtonService after the base listeners are added
 * and unregisters before they are removed. Each back press reaches OnBackButtonClick only while
 * the main controller has touch enabled.
 */
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

public class GameBackView : GameView, IBackButtonListener
{
    protected override void AddListeners()
	{
		base.AddListeners();
		SubscribeToBackButtonEvent();
	}

	protected override void RemoveListeners()
	{
		UnSubscribeFromBackButtonEvent();
		base.RemoveListeners();
	}

	[Inject]
	public BackButtonService backButtonService { get; set; }
	
	public void SubscribeToBackButtonEvent() 
	{
		backButtonService.AddListener(this);
	}
	
	public void UnSubscribeFromBackButtonEvent() 
	{
		backButtonService.RemoveListener(this);
	}

	/*
	 *  Methods
	 */

	public bool HandleBackButtonPress()
	{
		return OnBackButtonPress();
	}

	/// <summary>
	/// Returns true in both branches, whether or not the click handler ran.
	/// </summary>
	protected virtual bool OnBackButtonPress () 
	{
        if (CocoMainController.Instance.TouchEnable)
        {
            OnBackButtonClick();
            return true;
        }
        return true;
	}

	protected virtual void OnBackButtonClick()
	{
	}
}
