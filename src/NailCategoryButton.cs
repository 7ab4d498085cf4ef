/*
 * Category tab in the nail menu. It shows a selected or unselected look and a "new" badge, and can
 * sit behind a reward-video lock. A click is swallowed by the lock until it is released; otherwise
 * it reaches onCategoryClick. A shared release counter in the global data is raised on each
 * release and broadcast, and when it reaches exactly 2, every listening tab destroys its lock
 * object. Any item click rescans this category for new items to refresh the badge.
 */
using System;
using ZenmeNia;
using Game;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NailCategoryButton : TallenorScrollDragButton
{
	private NailCategory m_Category;

	[SerializeField]
	private Image m_Icon;

	[SerializeField]
	private Image m_IconSelected;

	[SerializeField]
	private Image m_Bg;

	[SerializeField]
	private Sprite m_BgSprite;

	[SerializeField]
	private Sprite m_BgSpriteSelected;

	[SerializeField]
	private Image m_newFlag;

	public string flurryKey;

	protected GameButtonStateControl m_ButtonState;

	public NailCategory category
	{
		get
		{
			return m_Category;
		}
	}

	[Inject]
	public HideMissionPopupSignal hidMissionPopupSignal { get; set; }

	[Inject]
	public OnItemClickSignal ItemClickSignal { get; set; }

	[Inject]
	public UpdateRvStatusSignal updateRvStatusSignal { get; set; }

	/// <summary>
	/// Starts as an empty delegate so OnClick can invoke it without a null check.
	/// </summary>
	public Action<NailCategoryButton> onCategoryClick = delegate
	{
	};

	public static NailCategoryButton Create(NailCategory category, Transform parent)
	{
		// InitInfo runs right after loading, so the category, name and icons are set before the
		// caller gets the button.
		NailCategoryButton nailCategoryButton = CocoLoad.Instantiate<NailCategoryButton>("UI/button/NailCategoryButton", parent, CocoLoad.TransStayOption.Non);
		nailCategoryButton.InitInfo(category);
		return nailCategoryButton;
	}

	protected override void AddListeners()
	{
		base.AddListeners();
		ItemClickSignal.AddListener(OnItemClick);
		updateRvStatusSignal.AddListener(UpdateRVState);
	}

	protected override void RemoveListeners()
	{
		// Listeners are removed before base.RemoveListeners, the reverse of the order used in
		// AddListeners.
		ItemClickSignal.RemoveListener(OnItemClick);
		updateRvStatusSignal.RemoveListener(UpdateRVState);
		base.RemoveListeners();
	}

	private void InitInfo(NailCategory category)
	{
		m_Category = category;
		base.name = category.GetName();
		TallenorSprite.SetSprite(m_Icon, category.GetCategorySpritePath(false), true);
		TallenorSprite.SetSprite(m_IconSelected, category.GetCategorySpritePath(false), true);
		// The selected icon stays hidden until Selected is set to true.
		m_IconSelected.gameObject.SetActive(false);
		m_Bg.sprite = m_BgSprite;
		FreshNewFlag();
	}

	public bool Selected
	{
		set
		{
			if (value)
			{
				m_Icon.gameObject.SetActive(false);
				m_IconSelected.gameObject.SetActive(true);
				m_Bg.sprite = m_BgSpriteSelected;
			}
			else
			{
				m_Icon.gameObject.SetActive(true);
				m_IconSelected.gameObject.SetActive(false);
				m_Bg.sprite = m_BgSprite;
			}
		}
	}

	protected override void OnClick()
	{
		hidMissionPopupSignal.Dispatch();
		// While a lock exists and is not purchased, the click only starts the lock's action
		// (Work). The base click and onCategoryClick are skipped.
		if (m_ButtonState != null && !m_ButtonState.IsPurchased)
		{
			m_ButtonState.Work();
			return;
		}
		base.OnClick();
		onCategoryClick(this);
	}

	[Inject]
	public CategoryRVStateModel rvStateModel { get; set; }

	[Inject]
	public GameGlobalData globalData { get; set; }

	/// <summary>
	/// Must run before a click for the lock to apply. Without a lock control in the children,
	/// m_ButtonState stays null and clicks pass straight through.
	/// </summary>
	public void InitLockState(bool needLock)
	{
		m_ButtonState = GetComponentInChildren<GameButtonStateControl>();
		if (m_ButtonState == null)
		{
			return;
		}
		if (needLock)
		{
			TallenorLockableItemData tallenorLockableItemData = new TallenorLockableItemData();
			// The lock is keyed by the category's enum name and uses the reward-video lock type
			// with price 0.
			tallenorLockableItemData.itemId = this.category.ToString();
			tallenorLockableItemData.storeProductId = TallenorStoreID.AllItems;
			tallenorLockableItemData.price = 0;
			tallenorLockableItemData.lockType = CocoLockType.RV;
			m_ButtonState.InitState(tallenorLockableItemData, rvStateModel);
			m_ButtonState.OnReleased = new Action(OnRelease);
			return;
		}
		m_ButtonState.gameObject.SetActive(false);
		// Nulling the field lets OnClick skip the lock check for an unlocked tab.
		m_ButtonState = null;
	}

	private void OnRelease()
	{
		// Counts releases across all category tabs. UpdateRVState reacts only when the count
		// equals 2.
		globalData.nailReleaseCategory++;
		OnClick();
		// The broadcast runs UpdateRVState on every listening tab. On the first release the
		// counter is 1 and nothing happens; on the second it is 2 and every tab destroys its lock;
		// on a third it is 3 and no tab clears.
		updateRvStatusSignal.Dispatch();
	}

	public void ClearButtonState()
	{
		GameButtonStateControl componentInChildren = GetComponentInChildren<GameButtonStateControl>();
		if (componentInChildren != null)
		{
			// Destroy takes effect at the end of the frame, so deactivating first hides the lock
			// at once.
			componentInChildren.gameObject.SetActive(false);
			UnityEngine.Object.Destroy(componentInChildren.gameObject);
		}
	}

	public void FreshNewFlag()
	{
		if (m_newFlag != null)
		{
			bool active = Singleton<CupidLevelControl>.GetInstance().CheckIsNewCategoryNail(m_Category);
			m_newFlag.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Walks the category's items from its start index up to and including GetCount(), stopping at
	/// the first new one. The order passed is 1-based: with start 1 and count 3, it checks (1,1),
	/// (2,2) and (3,3). If none is new, the category's new flag is reset before the badge is
	/// refreshed.
	/// </summary>
	private void OnItemClick()
	{
		int count = this.category.GetCount();
		bool hasNewItem = false;
		int index = this.category.GetStartIndex();
		int order = 0;
		while (index <= count)
		{
			NailItemData nailItemData = new NailItemData(this.category, index, order + 1);
			bool isNew = Singleton<CupidLevelControl>.GetInstance().CheckIsNewItem(nailItemData.id);
			if (isNew)
			{
				hasNewItem = true;
				break;
			}
			index++;
			order++;
		}
		if (!hasNewItem)
		{
			Singleton<CupidLevelControl>.GetInstance().ResetCategoryNewFlag(this.category);
		}
		FreshNewFlag();
	}

	private void UpdateRVState()
	{
		if (globalData.nailReleaseCategory == 2)
		{
			ClearButtonState();
		}
	}
}
