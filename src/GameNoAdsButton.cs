/*
 * In debug store mode, a click on this no-ads button opens a skip popup instead of going straight
 * to the base purchase flow. Choosing skip simulates a successful purchase: it dispatches the
 * store click, switches the no-ads setting on when the button started as NoAds, sets the item's
 * inventory quantity to 1 and dispatches a success result. Declining runs the base click.
 * OnRegister must run before any click so the starting store ID is saved.
 */
using UnityEngine;
using Game;
using TabTale;

/// <summary>
/// Game no ads button. Set in Store's Setting panel.
/// 游戏中Setting里面购买去广告按钮时调用。
/// </summary>
public class GameNoAdsButton : ZenmeNia.CocoNoadsButton
{
	#region Signal 注入信号

	[Inject]
	public IModalityManager modalityManager { get; set; }

	[Inject]
	public InventoryStateModel inventoryStateModel { get; set; }

	[Inject]
	public ZenmeNia.ICocoStoreConfigData configData { get; set; }

	[Inject]
	public IAPPurchaseDoneSignal purchaseDoneSignal { get; set; }

	[Inject]
	public GameGlobalData globalData { get; set; }

	[Inject]
	public SettingsStateModel settingsStateModel { get; set; }

	#endregion

	/// <summary>
	/// 默认的StoreID，由_StoreID id决定了正式、embed和trialpack。
	/// </summary>
	private TallenorStoreID defaultStoreId;

	/// <summary>
	/// Skip RV dialog, Development
	/// </summary>
	private GameDebugSkipRVPopup m_WatchRVConfirmPopup;

	protected override void OnRegister()
	{
		// Saved before base registration; the skip handler checks this saved ID, while the other
		// steps use the current m_StoreID.
		defaultStoreId = m_StoreID;
		base.OnRegister();
	}

	protected override void OnClick()
	{
		if(ZenmeNia.CocoDebugSettingsData.Instance.IsDebugStoreMode)
		{
			ShowSkipPopup();
		}
		else
		{
			base.OnClick();
		}
	}

	private void ShowSkipPopup()
	{
		// A non-null popup field means a popup is already pending, so repeat clicks are ignored;
		// items already bought are ignored too.
		if (m_WatchRVConfirmPopup != null || IsPurchased())
		{
			return;
		}

		var modalHandler = modalityManager.Add(new AppModalHandle("DebugSkipRVPopup", IModalMaskType.NonMasked), true, false);
		if (modalHandler == null)
		{
			return;
		}
		// The search includes inactive children. If nothing is found the field stays null, so a
		// later click can try again.
		m_WatchRVConfirmPopup = modalHandler.Parent.GetComponentInChildren<GameDebugSkipRVPopup>(true);
		if (m_WatchRVConfirmPopup == null)
		{
			return;
		}
		m_WatchRVConfirmPopup.onButtonClicked += (bool skip) =>
		{
			// Cleared first so that, whichever choice is made, a later click can open a new popup.
			m_WatchRVConfirmPopup = null;
			if (skip)
			{
				storeClickSignal.Dispatch(m_StoreID.ToString());
				// no ads
				if (defaultStoreId == TallenorStoreID.NoAds)
				{
					settingsStateModel.SetNoAds(true);
				}

				var storekey = configData.GetStoreKey(m_StoreID);
				// Quantity 1 marks the item as owned. The result holds an empty item with Success
				// and no error, so done-signal listeners react as to a real purchase.
				inventoryStateModel.SetQuantity(storekey, 1);
				var purchaseResult = new PurchaseIAPResult(
				                         new InAppPurchasableItem(), PurchaseIAPResultCode.Success, BillerErrors.NO_ERROR);
				purchaseDoneSignal.Dispatch(purchaseResult);
			}
			else
			{
				base.OnClick();
			}
		};
	}
}
