using Game;
using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// The store: whether a product is bought (billing alone says so; the saved inventory does not), its
	/// price (none from the billing stand-in: empty) and buying it through billing. A finished
	/// purchase (IAPPurchaseDoneSignal) that succeeded puts the product in the inventory and dispatches
	/// CocoStoreUpdateStateSignal.
	/// </summary>
	public class CocoStoreControl
	{
		IAPPurchaseDoneSignal m_PurchaseDoneSignal;

		[Inject]
		public InventoryStateModel inventoryStateModel { get; set; }

		[Inject]
		public SettingsStateModel settingsStateModel { get; set; }

		[Inject]
		public ICocoStoreConfigData configData { get; set; }

		[Inject]
		public CocoStoreUpdateStateSignal storeUpdateStateSignal { get; set; }

		[Inject]
		public IAPPurchaseDoneSignal purchaseDoneSignal
		{
			get { return m_PurchaseDoneSignal; }
			set
			{
				if (m_PurchaseDoneSignal != null)
					m_PurchaseDoneSignal.RemoveListener(OnPurchaseDone);
				m_PurchaseDoneSignal = value;
				if (m_PurchaseDoneSignal != null)
					m_PurchaseDoneSignal.AddListener(OnPurchaseDone);
			}
		}

		/// <summary>The product key of the store id, from the bound config data (keyed by name when none is bound).</summary>
		public string GetStoreKey(TallenorStoreID storeID)
		{
			if (configData == null)
				configData = new CocoStoreConfigData();
			return configData.GetStoreKey(storeID);
		}

		public bool IsPurchased(TallenorStoreID storeID)
		{
			string key = GetStoreKey(storeID);
			if (string.IsNullOrEmpty(key))
				return false;
			return BillingService.IsPurchased(key);
		}

		/// <summary>The product's price as the store shows it; empty while billing knows none.</summary>
		public string GetPriceString(TallenorStoreID storeID)
		{
			return string.Empty;
		}

		/// <summary>Asks billing to buy the product; the outcome comes as IAPPurchaseDoneSignal.</summary>
		public void Purchase(TallenorStoreID storeID)
		{
			string key = GetStoreKey(storeID);
			if (string.IsNullOrEmpty(key))
				return;
			BillingService.Purchase(key, result =>
			{
				if (m_PurchaseDoneSignal != null)
					m_PurchaseDoneSignal.Dispatch(result);
			});
		}

		void OnPurchaseDone(PurchaseIAPResult result)
		{
			if (result == null || result.result != PurchaseIAPResultCode.Success)
			{
				Debug.Log("CocoStoreControl: purchase not done (" + (result == null ? "no result" : result.error.ToString()) + ")");
				return;
			}
			string key = result.purchasedItem != null ? result.purchasedItem.id : null;
			if (!string.IsNullOrEmpty(key) && inventoryStateModel != null)
				inventoryStateModel.SetQuantity(key, 1);
			if (key == GetStoreKey(TallenorStoreID.NoAds) && settingsStateModel != null)
				settingsStateModel.SetNoAds(true);
			if (storeUpdateStateSignal != null)
				storeUpdateStateSignal.Dispatch();
		}
	}
}
