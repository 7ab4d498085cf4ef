/*
 * Debug store mode makes this store item button open a skip popup instead of the base purchase
 * flow. Skipping marks the item as bought: it dispatches the store click, sets the inventory
 * quantity to 1 and sends a success result, and it also turns no-ads on if the saved starting ID
 * was NoAds. Declining runs the base click.
 */
using UnityEngine;
using Game;
using TabTale;

public class GameStoreItemButton : ZenmeNia.CocoStoreItemButton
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

	private TallenorStoreID defaultStoreId;

	private GameDebugSkipRVPopup m_WatchRVConfirmPopup;

	protected override void OnRegister()
	{
		// Kept from registration time; the skip handler compares this value with NoAds.
		defaultStoreId = m_StoreID;
		base.OnRegister();
	}

	protected override void OnClick()
	{
		if (ZenmeNia.CocoDebugSettingsData.Instance.IsDebugStoreMode)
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
		// Only one popup at a time; bought items do nothing.
		if (m_WatchRVConfirmPopup != null || IsPurchased())
		{
			return;
		}

		var modalHandler = modalityManager.Add(new AppModalHandle("DebugSkipRVPopup", IModalMaskType.NonMasked), true, false);
		if (modalHandler == null)
		{
			return;
		}
		m_WatchRVConfirmPopup = modalHandler.Parent.GetComponentInChildren<GameDebugSkipRVPopup>(true);
		// Without the popup component no handler is attached, and the field stays null for a
		// retry.
		if (m_WatchRVConfirmPopup == null)
		{
			return;
		}
		m_WatchRVConfirmPopup.onButtonClicked += (bool skip) =>
		{
			// Reset on either answer so the button can open the popup again.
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
