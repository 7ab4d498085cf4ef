/*
 * Menu button for one nail item. It tracks the item's "new" flag, lock state and selected look,
 * and turns clicks and drags into signals and callbacks. A click or drag start clears the item's
 * new mark and broadcasts an item click. Only a purchased click broadcasts the category and
 * texture index, which every item button uses to set its selected background. Drags for the six
 * finger-based categories raise onItemWork true at start and false at end; other categories show a
 * guide instead. SetControl must be called before dragging.
 */
using System;
using ZenmeNia;
using Game;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NailItemButton : TallenorScrollDragButton
{
	[SerializeField]
	private Image m_newFlag;

	protected NailItemData m_Data;

	protected NailColliderControl m_ColliderControl;

	protected NailGuideControl m_GuideContorl;

	protected CocoRoleEntity m_Character;

	protected CCNailControl m_NailControl;

	protected bool m_IsUsed;

	public string m_FlurryKey;

	protected GameButtonStateControl m_ButtonState;

	[SerializeField]
	private GameObject unSelectBg;

	[SerializeField]
	private GameObject selectBg;

	private TallenorLockableItemData lockData;

	[Inject]
	public Game.GameRecordStateModel recordStateModel { get; set; }

	public NailItemData Data
	{
		get
		{
			return m_Data;
		}
	}

	[Inject]
	public OnItemClickSignal ItemClickSignal { get; set; }

	[Inject]
	public NailItemClickSingal nailItemClickSingal { get; set; }

	[Inject]
	public CocoDressStateModel StateModel { get; set; }

	[Inject]
	public HideMissionPopupSignal hidMissionPopupSignal { get; set; }

	/// <summary>
	/// Both callbacks start as empty delegates so they can be invoked without null checks.
	/// </summary>
	public Action<NailItemButton> onItemFinished = delegate
	{
	};

	public Action<NailCategory, bool> onItemWork = delegate
	{
	};

	protected override void AddListeners()
	{
		base.AddListeners();
		nailItemClickSingal.AddListener(NailItemClick);
	}

	protected override void RemoveListeners()
	{
		base.RemoveListeners();
		nailItemClickSingal.RemoveListener(NailItemClick);
	}

	public static NailItemButton Create(NailItemData _data, Transform parent)
	{
		string itemButtonPrefabsName = _data.category.GetItemButtonPrefabsName();
		NailItemButton nailItemButton = CocoLoad.Instantiate<NailItemButton>(itemButtonPrefabsName, parent, CocoLoad.TransStayOption.Non);
		nailItemButton.InitInfo(_data);
		return nailItemButton;
	}

	/// <summary>
	/// Loads the fixed clear-button prefab instead of the category's item prefab, then runs the
	/// same InitInfo.
	/// </summary>
	public static NailItemButton CreateClearButton(NailItemData _data, Transform parent)
	{
		NailItemButton nailItemButton = CocoLoad.Instantiate<NailItemButton>("UI/button/NailClearButton", parent, CocoLoad.TransStayOption.Non);
		nailItemButton.InitInfo(_data);
		return nailItemButton;
	}

	/// <summary>
	/// Stores the data before Init, because InitButtonState reads its key and id.
	/// </summary>
	protected void InitInfo(NailItemData _data)
	{
		m_Data = _data;
		Init();
	}

	public void SetControl(NailGuideControl guideControl, CocoRoleEntity role, CCNailControl nailControl)
	{
		m_ColliderControl = nailControl.ColliderControl;
		m_GuideContorl = guideControl;
		m_Character = role;
		m_NailControl = nailControl;
	}

	protected override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// The lock type comes per item id from the level control. Without a lock control in the
	/// children, lockData is still built but no lock is set up.
	/// </summary>
	private void InitButtonState()
	{
		m_ButtonState = GetComponentInChildren<GameButtonStateControl>();
		TallenorLockableItemData tallenorLockableItemData = new TallenorLockableItemData();
		tallenorLockableItemData.itemId = m_Data.key;
		tallenorLockableItemData.price = 0;
		tallenorLockableItemData.storeProductId = TallenorStoreID.AllItems;
		tallenorLockableItemData.lockType = Singleton<CupidLevelControl>.GetInstance().GetItemLockType(m_Data.id);
		lockData = tallenorLockableItemData;
		if (m_ButtonState != null)
		{
			m_ButtonState.InitState(tallenorLockableItemData, StateModel);
			// After release, OnClick runs again, so the item is applied as if clicked.
			m_ButtonState.OnReleased = delegate
			{
				OnClick();
			};
		}
		FreshNewItem();
	}

	protected virtual void Init()
	{
		InitButtonState();
		// Moving is disabled for item buttons.
		m_EnableMove = false;
	}

	protected override void OnClick()
	{
		base.OnClick();
		Singleton<CupidLevelControl>.GetInstance().RemoveNewItemList(m_Data.id);
		FreshNewItem();
		ItemClickSignal.Dispatch();
		hidMissionPopupSignal.Dispatch();
		// A button with no lock control never reaches this branch, so it neither broadcasts a
		// selection nor finishes.
		if (m_ButtonState != null && m_ButtonState.IsPurchased)
		{
			nailItemClickSingal.Dispatch(m_Data.category, m_Data.texture_index);
			onItemFinished(this);
			CocoAudio.PlaySound(CocoAudioID.Button_Click_03, false);
		}
	}

	protected override void OnStartDarg()
	{
		base.OnStartDarg();
		Singleton<CupidLevelControl>.GetInstance().RemoveNewItemList(m_Data.id);
		FreshNewItem();
		ItemClickSignal.Dispatch();
		hidMissionPopupSignal.Dispatch();
		OnItemDragStart();
	}

	protected override void OnCCDragMove(PointerEventData eventData)
	{
		base.OnCCDragMove(eventData);
		// The item drag logic runs only while the current move type matches the default drag type.
		if (m_DefaultDragType != CurMoveType)
		{
			return;
		}
		OnItemDragMove();
		onWork();
	}

	protected override void OnCCDragEnd(PointerEventData eventData)
	{
		base.OnCCDragEnd(eventData);
		// Hidden for every category, though only categories outside the six finger-based ones
		// showed a guide at drag start.
		m_GuideContorl.HideGuide(m_Data.category);
		// m_IsUsed is reset to false at drag start, so onItemFinished fires only if it became true
		// during this drag.
		if (m_IsUsed)
		{
			onItemFinished(this);
		}
		switch (m_Data.category)
		{
		case NailCategory.Shape:
		case NailCategory.Polish:
		case NailCategory.Pattern:
		case NailCategory.Ring:
		case NailCategory.Sticker:
		case NailCategory.Rhinestone:
			// Pairs with the true sent in OnItemDragStart for the same six categories.
			onItemWork(m_Data.category, false);
			break;
		}
		// Resets the drag transform's scale after every drag.
		m_DragTrans.localScale = Vector3.one;
		OnItemDragEnd();
	}

	protected virtual void OnItemDragStart()
	{
		m_GuideContorl.Stop();
		m_IsUsed = false;
		switch (m_Data.category)
		{
		case NailCategory.Shape:
		case NailCategory.Polish:
		case NailCategory.Pattern:
		case NailCategory.Ring:
		case NailCategory.Sticker:
		case NailCategory.Rhinestone:
			onItemWork(m_Data.category, true);
			break;
		// Any category not listed, such as Bracelets, shows a guide instead of raising onItemWork.
		default:
			m_GuideContorl.ShowGuide(m_Data.category);
			break;
		}
	}

	protected virtual void OnItemDragMove()
	{
	}

	protected virtual void OnItemDragEnd()
	{
	}

	[Inject]
	public GameGlobalData globalData { get; set; }

	private void onWork()
	{
	}

	public void FreshNewItem()
	{
		if (m_newFlag != null)
		{
			m_newFlag.gameObject.SetActive(m_Data.HasNewItem());
		}
	}

	public bool IsNewItem()
	{
		// Reads the badge's visibility, not the item data, so it reflects the last FreshNewItem
		// call.
		return m_newFlag != null && m_newFlag.gameObject.activeSelf;
	}

	/// <summary>
	/// Signals for other categories are ignored. An index of -1, as sent by the clear button,
	/// deselects every button in the category whose texture index is not -1.
	/// </summary>
	protected void NailItemClick(NailCategory category, int index)
	{
		if (category != m_Data.category)
		{
			return;
		}
		if (index == m_Data.texture_index)
		{
			SetSelect(true);
		}
		else
		{
			SetSelect(false);
		}
	}

	public void SetSelect(bool isSelect)
	{
		// A button without a selected background ignores selection. When selectBg is set,
		// unSelectBg is used as well.
		if (selectBg == null)
		{
			return;
		}
		if (isSelect)
		{
			selectBg.SetActive(true);
			unSelectBg.SetActive(false);
		}
		else
		{
			selectBg.SetActive(false);
			unSelectBg.SetActive(true);
		}
	}
}
