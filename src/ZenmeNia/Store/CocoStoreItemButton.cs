using Game;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A store product's button (m_StoreID). Clicked while the product is not bought, it dispatches
	/// StoreClickSignal with the product's name and asks the store to buy it; a bought product's button
	/// does nothing and shows m_PurchasedMark (when set).
	/// </summary>
	public class CocoStoreItemButton : CocoUINormalButton
	{
		[SerializeField]
		protected TallenorStoreID m_StoreID = TallenorStoreID.None;

		/// <summary>Shown once the product is bought.</summary>
		[SerializeField]
		protected GameObject m_PurchasedMark;

		[Inject]
		public StoreClickSignal storeClickSignal { get; set; }

		[Inject]
		public CocoStoreControl storeControl { get; set; }

		[Inject]
		public CocoStoreUpdateStateSignal storeUpdateStateSignal { get; set; }

		public TallenorStoreID StoreID
		{
			get { return m_StoreID; }
		}

		public bool IsPurchased()
		{
			return storeControl != null && storeControl.IsPurchased(m_StoreID);
		}

		protected override void OnRegister()
		{
			base.OnRegister();
			UpdateState();
		}

		protected override void AddListeners()
		{
			base.AddListeners();
			if (storeUpdateStateSignal != null)
				storeUpdateStateSignal.AddListener(UpdateState);
		}

		protected override void RemoveListeners()
		{
			if (storeUpdateStateSignal != null)
				storeUpdateStateSignal.RemoveListener(UpdateState);
			base.RemoveListeners();
		}

		protected virtual void UpdateState()
		{
			if (m_PurchasedMark != null)
				m_PurchasedMark.SetActive(IsPurchased());
		}

		protected override void OnClick()
		{
			if (IsPurchased())
				return;
			base.OnClick();
			storeClickSignal.Dispatch(m_StoreID.ToString());
			storeControl.Purchase(m_StoreID);
		}
	}
}
