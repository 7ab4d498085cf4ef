/*
 * Builds and runs one dress item's button. Create instantiates the button, and InitInfo binds it
 * to an item holder and its icon. When a lock control is among its children, InitInfo also sets up
 * that control's lock state. OnClick either hands a not-yet-purchased item to the lock control, or
 * dresses the current role and dispatches the click signal. Every button listens to that same
 * signal, so one click makes each button check whether its own item is worn and show or hide its
 * selected mark.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace ZenmeNia
{
	/// <summary>
	/// The button of a dress item in the dress-up list: shows the item's icon; clicked, it puts the
	/// item on the current role and dispatches CocoDressupItemBtnClickSignal. A locked item (the lock
	/// control among its children, set from the item's lock type) is unlocked first; once a video
	/// unlocks it, it is put on.
	/// </summary>
	public class CocoDressupItemButton : CocoUINormalButton
	{
		[SerializeField]
		Image m_Icon;

		/// <summary>Shown while the role wears the item.</summary>
		[SerializeField]
		GameObject m_Selected;

		CocoRoleDressItemHolder m_ItemData;
		TallenorLockableStateControl m_LockControl;

		[Inject]
		public CocoDressupItemBtnClickSignal itemBtnClickSignal { get; set; }

		[Inject]
		public CocoRoleControl roleControl { get; set; }

		[Inject]
		public CocoDressStateModel dressStateModel { get; set; }

		public CocoRoleDressItemHolder DressupItemData
		{
			get { return m_ItemData; }
		}

		public string DressItemId
		{
			get { return m_ItemData != null ? m_ItemData.id : null; }
		}

		public static CocoDressupItemButton Create(string prefabPath, CocoRoleDressItemHolder itemData, Transform parent)
		{
			CocoDressupItemButton button = CocoLoad.InstantiateOrCreate<CocoDressupItemButton>(prefabPath, parent, CocoLoad.TransStayOption.Non);
			button.InitInfo(itemData);
			return button;
		}

		public static CocoDressupItemButton Create(GameObject template, CocoRoleDressItemHolder itemData, Transform parent)
		{
			CocoDressupItemButton button = CocoLoad.Instantiate<CocoDressupItemButton>(template, parent, CocoLoad.TransStayOption.Non);
			button.InitInfo(itemData);
			return button;
		}

		void InitInfo(CocoRoleDressItemHolder itemData)
		{
			m_ItemData = itemData;
			// itemData must not be null, because its id is read here without a check.
			name = itemData.id;
			if (m_Icon != null)
				itemData.LinkedDressItemHolder.LoadIconImage(m_Icon);

			// The true argument lets an inactive lock control be found too.
			m_LockControl = GetComponentInChildren<TallenorLockableStateControl>(true);
			if (m_LockControl != null)
			{
				TallenorLockableItemData lockData = new TallenorLockableItemData();
				lockData.itemId = itemData.id;
				lockData.lockType = itemData.lockType;
				lockData.price = itemData.price;
				lockData.storeProductId = TallenorStoreID.AllItems;
				lockData.flurryKey = itemData.id;
				m_LockControl.InitState(lockData, dressStateModel);
				// A temporary unlock calls OnClick again, so the item is dressed through the same
				// path as a normal click.
				m_LockControl.onTempUnlocked = OnClick;
			}
			UpdateSelected();
		}

		protected override void AddListeners()
		{
			base.AddListeners();
			if (itemBtnClickSignal != null)
				itemBtnClickSignal.AddListener(OnItemBtnClick);
		}

		protected override void RemoveListeners()
		{
			if (itemBtnClickSignal != null)
				itemBtnClickSignal.RemoveListener(OnItemBtnClick);
			base.RemoveListeners();
		}

		protected override void OnClick()
		{
			if (m_ItemData == null)
				return;
			// A locked click returns before base.OnClick, so nothing is dressed or dispatched
			// until the lock control reports the item purchased.
			if (m_LockControl != null && !m_LockControl.IsPurchased)
			{
				m_LockControl.TryUnlock();
				return;
			}
			base.OnClick();
			CocoRoleEntity role = roleControl != null ? roleControl.CurRole : null;
			if (role != null)
				role.Dress.AddDressItem(m_ItemData.id);
			itemBtnClickSignal.Dispatch(this);
		}

		void OnItemBtnClick(CocoDressupItemButton button)
		{
			UpdateSelected();
		}

		void UpdateSelected()
		{
			if (m_Selected == null || m_ItemData == null)
				return;
			CocoRoleEntity role = roleControl != null ? roleControl.CurRole : null;
			// The worn state is read from the current role at refresh time; with no current role,
			// the mark is hidden.
			m_Selected.SetActive(role != null && role.Dress.ItemIsDressed(m_ItemData.id));
		}
	}
}
