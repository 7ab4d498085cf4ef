using System;
using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// The lock of an item's button. The lock rules (IsPurchased): no item, lock type Non, or the
	/// item's store product bought: open; RV: open while a rewarded video unlocked it (the state
	/// model's temp unlock, until the next scene switch); IAP: open once its product is bought; Level:
	/// locked (the level control gives the item lock type Non once the level is reached).
	/// TryUnlock asks for a video (RV) or opens the mini store of the product (IAP); a watched video
	/// unlocks the item, tells onTempUnlocked and dispatches UpdateRvStatusSignal.
	/// </summary>
	public class TallenorLockableStateControl : GameView, ICocoLockableStateControl
	{
		/// <summary>The label the lock shows.</summary>
		public enum LabelState
		{
			Non,
			Lock,
			GetFree,
		}

		[Inject]
		public CocoStoreControl storeControl { get; set; }

		[Inject]
		public CocoStoreUpdateStateSignal storeUpdateStateSignal { get; set; }

		[Inject]
		public UpdateRvStatusSignal rvStatusSignal { get; set; }

		public LabelState m_LabelState = LabelState.Non;

		/// <summary>Told when a rewarded video unlocked the item.</summary>
		public Action onTempUnlocked;

		protected TallenorLockableItemData m_ItemData;
		protected CocoDressStateModel m_StateModel;

		public TallenorLockableItemData ItemData
		{
			get { return m_ItemData; }
		}

		public void InitState(TallenorLockableItemData itemData, CocoDressStateModel stateModel)
		{
			m_ItemData = itemData;
			m_StateModel = stateModel;
			UpdateState();
		}

		public bool IsPurchased
		{
			get
			{
				if (m_ItemData == null || m_ItemData.lockType == CocoLockType.Non)
					return true;
				if (storeControl != null && storeControl.IsPurchased(m_ItemData.storeProductId))
					return true;
				switch (m_ItemData.lockType)
				{
					case CocoLockType.RV:
						return m_StateModel != null && m_StateModel.IsTempUnlocked(m_ItemData.itemId);
					default:
						return false;
				}
			}
		}

		/// <summary>Starts unlocking a locked item: a video for RV, the product's mini store for IAP.</summary>
		public void TryUnlock()
		{
			if (m_ItemData == null || IsPurchased)
				return;
			switch (m_ItemData.lockType)
			{
				case CocoLockType.RV:
					CocoMainController.AdsControl.RequesetRV(this);
					break;
				case CocoLockType.IAP:
					if (CocoMainController.Instance != null)
						CocoMainController.Instance.ShowMiniStorePopup(m_ItemData.storeProductId, CocoMiniStoreOpenType.ItemClickMiniStore);
					break;
				default:
					Debug.Log("TallenorLockableStateControl: [" + m_ItemData.itemId + "] is locked until its level");
					break;
			}
		}

		/// <summary>Takes the label anew from the lock.</summary>
		public void UpdateState()
		{
			m_LabelState = GetLabelState();
		}

		protected virtual LabelState GetLabelState()
		{
			if (IsPurchased)
				return LabelState.Non;
			return m_ItemData.lockType == CocoLockType.RV ? LabelState.GetFree : LabelState.Lock;
		}

		#region ICocoLockableStateControl

		public string GetRVKey()
		{
			if (m_ItemData == null)
				return name;
			return string.IsNullOrEmpty(m_ItemData.flurryKey) ? m_ItemData.itemId : m_ItemData.flurryKey;
		}

		public virtual void OnRvReleased()
		{
			if (m_ItemData != null && m_StateModel != null)
				m_StateModel.SetTempUnlocked(m_ItemData.itemId);
			UpdateState();
			if (onTempUnlocked != null)
				onTempUnlocked();
			if (rvStatusSignal != null)
				rvStatusSignal.Dispatch();
		}

		#endregion

		protected override void AddListeners()
		{
			base.AddListeners();
			if (storeUpdateStateSignal != null)
				storeUpdateStateSignal.AddListener(UpdateState);
			if (rvStatusSignal != null)
				rvStatusSignal.AddListener(UpdateState);
		}

		protected override void RemoveListeners()
		{
			if (storeUpdateStateSignal != null)
				storeUpdateStateSignal.RemoveListener(UpdateState);
			if (rvStatusSignal != null)
				rvStatusSignal.RemoveListener(UpdateState);
			base.RemoveListeners();
		}
	}
}
