/*
 * A dressup category tab, loaded from a prefab by Create, which immediately runs InitInfo to store
 * the category, rename the object to its role/category holder key and set the icon, selection look
 * and reward badge. Every tab listens to one shared click signal: the tapped tab dispatches
 * itself, and each tab compares categories so the one matching becomes selected and the rest
 * deselect. An optional lock control, set up by InitLockState after Create, can intercept a tap
 * until its item counts as purchased. A separate item-click signal rechecks whether this category
 * still holds new items and updates its new-item flag.
 */
using ZenmeNia;
using Game;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class CocoDressupCategoryButton : CocoUINormalButton
    {
        /// <summary>
        /// Prefab path Create loads every tab from.
        /// </summary>
        const string DefaultDressupCategoryPath = "prefabs/Dressup_Category";

        // data properties
        GameDressCategory m_DressupCategoryData;

        /// <summary>
        /// Starts false, so a new tab shows its unselected background until a click signal marks
        /// it; while true, IsTouchEnabled blocks further taps.
        /// </summary>
        bool m_IsSelect = false;

        [SerializeField]
        Image m_CategoryIcon;

        [SerializeField]
        Image m_CategoryBG;

        [SerializeField]
        Image m_CategoryActive;

        [SerializeField]
        GameObject m_RewardTip;

        [SerializeField]
        private GameObject m_newFlag;

        /// <summary>
        /// Set by InitLockState; stays null if that method is never called, finds no control, or is
        /// told no RV is needed, and OnClick then skips the lock check.
        /// </summary>
        protected GameButtonStateControl m_ButtonState;

        //signals
        [Inject]
        public CocoDressupCategoryBtnClickSignal dressupCategoryBtnClick { get; set; }

        [Inject]
        public GameCenterRecordModel gamecenterRecordModel { get; set; }

        [Inject]
        public HideMissionPopupSignal hidMissionPopupSignal { get; set; }

        [Inject]
        public GameGlobalData gameGlobalData{ get; set;}

        [Inject]
        public OnItemClickSignal ItemClickSignal{ get; set;}

        protected override void AddListeners()
        {
            base.AddListeners();
            dressupCategoryBtnClick.AddListener(OnDressupCategoryBtnClick);
            ItemClickSignal.AddListener (OnItemClick);
        }

        protected override void RemoveListeners()
        {
            dressupCategoryBtnClick.RemoveListener(OnDressupCategoryBtnClick);
            ItemClickSignal.RemoveListener (OnItemClick);
            base.RemoveListeners();
        }

        public static CocoDressupCategoryButton Create(GameRoleID roleID,GameDressCategory category, Transform parent)
        {
            // InitInfo must follow the load so the tab has category data before any click or
            // signal handler reads it.
            CocoDressupCategoryButton dressupCategoryButton = CocoLoad.Instantiate<CocoDressupCategoryButton>(DefaultDressupCategoryPath,
                                                                               parent,
                                                                               CocoLoad.TransStayOption.Non);

            dressupCategoryButton.InitInfo(roleID,category);

            return dressupCategoryButton;
        }


		[Inject]
		public CocoDressupData DressupData { get; set; }


		private void InitInfo(GameRoleID roleID,GameDressCategory category)
        {
            m_DressupCategoryData = category;

			string str = GameDressupData.GetHolderKeyByRoleIdAndCategory (roleID, category.m_category);
			// The Unity object is renamed to the holder key built from the role and category.
			base.name = str;
			if (m_CategoryIcon != null)
            {
                m_CategoryIcon.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(category.m_iconPath);//default
                m_CategoryIcon.SetNativeSize();
            }
            ChangeStatus();
            FreshNewFlag();
        }

        public GameDressCategory DressupCategoryData
        {
            get{return m_DressupCategoryData;}
        }

        private void OnDressupCategoryBtnClick(CocoDressupCategoryButton pBtn)
        {
            // Every tab receives the same dispatch; comparing categories means the tab matching
            // the clicked one selects itself and every other tab deselects.
            if (pBtn.DressupCategoryData.m_category == DressupCategoryData.m_category)
            {
                m_IsSelect = true;
            }
            else
            {
                m_IsSelect = false;
            }

            ChangeStatus();
        }

        private void ChangeStatus()
        {
            if (m_CategoryActive != null)
            {
                m_CategoryActive.gameObject.SetActive(m_IsSelect);
                m_CategoryBG.gameObject.SetActive(!m_IsSelect);
            }
            InitTipStatus();
        }


        public void InitTipStatus()
        {
            // The badge appears only on the Coat tab: with 3 unread rewards it shows and its child
            // Text reads "3"; with none it is hidden on every tab.
            if (gamecenterRecordModel.UnreadRewards.Count > 0 && m_DressupCategoryData.m_category == EDressupCategory.Coat)
            {
                m_RewardTip.SetActive(true);
                Text text = m_RewardTip.GetComponentInChildren<Text>();
                text.text = gamecenterRecordModel.UnreadRewards.Count.ToString();
            }
            else
            {
                m_RewardTip.SetActive(false);
            }
        }




        protected override bool IsTouchEnabled
        {
            get
            {
			
                // A selected tab refuses touches, so tapping the current category again does not
                // re-dispatch the signal.
                if (m_IsSelect)
                {
                    return false;
                }
                return base.IsTouchEnabled;
            }
			
        }

        protected override void OnClick()
        {
			// The mission popup is hidden on every tap, even one the lock control goes on to
			// intercept.
			hidMissionPopupSignal.Dispatch ();
            if(null != m_ButtonState)
            {
                // Not yet purchased: the lock control handles the tap and nothing is selected.
                // InitLockState makes OnClick the control's OnReleased callback, so when the
                // control invokes it this method runs again and reaches the dispatch once
                // IsPurchased is true.
                if (!m_ButtonState.IsPurchased)
                {
                    m_ButtonState.Work();
                    return;
                }
            }
            dressupCategoryBtnClick.Dispatch(this);    
            onWork();
        }

        void onWork()
        {
            // Only a bonus-type control gets the extra OnBounsWork call after selection; any other
            // control or a null state does nothing here.
            if (this.m_ButtonState is GameBounsButtonStateControl)
            {
                var stateControl = (GameBounsButtonStateControl)this.m_ButtonState;
                stateControl.OnBounsWork();
            }
        }

        [Inject]
        public CategoryRVStateModel RvStateModel{ get; set;}

        [Inject]
        public GameGlobalData globalData{ get; set;}

        public void InitLockState(bool needRV)
        {
            // Reads m_DressupCategoryData below, so this must run after Create; the control is
            // searched for on this object and its children.
            m_ButtonState = this.GetComponentInChildren<GameButtonStateControl>();
            if (this.m_ButtonState == null)
            {
                return;
            }
            if (needRV)
            {
                // The RV lock record uses the category enum name as item id, the all-items store
                // product and a price of 0.
                ZenmeNia.TallenorLockableItemData data = new ZenmeNia.TallenorLockableItemData();
                data.itemId = m_DressupCategoryData.m_category.ToString();
                data.storeProductId = TallenorStoreID.AllItems;
                data.price = 0;
                data.lockType = CocoLockType.RV;
                m_ButtonState.InitState(data, RvStateModel);
                m_ButtonState.OnReleased = OnClick;

            }
            else
            {
                // Without RV the control is hidden and dropped, so OnClick goes straight to
                // selection.
                this.m_ButtonState.gameObject.SetActive(false);
                this.m_ButtonState = null;
            }
        }

        private void FreshNewFlag()
        {
            if (null != m_newFlag)
            {
                var dressupData = CocoRoot.GetInstance<GameGlobalData>();
                // Shows the flag when the level controller reports this category as new for the
                // current role, read from the global data instance.
                m_newFlag.SetActive(Singleton<CupidLevelControl>.GetInstance().CheckIsNewCategoryDressUp(m_DressupCategoryData.m_category,dressupData.CurRoleID));
            }
        }

        /// <summary>
        /// False when the tab has no flag object.
        /// </summary>
        public bool IsNewFlag()
        {
            if (null != m_newFlag)
            {
                return m_newFlag.activeSelf;
            }
            return false;
        }

        /// <summary>
        /// Runs on every tab for each item-click dispatch, whatever category the clicked item
        /// belongs to.
        /// </summary>
        private void OnItemClick()
        {
            var config = CocoRoot.GetInstance<CocoAssetControl>().ConfigHolder;
            string holderKey=GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId,m_DressupCategoryData.m_category);
            bool hasNewItem = false;
            var categoryHolder = config.GetCategoryHolder(holderKey);
            if (null != categoryHolder)
            {
                var curHolderList = categoryHolder.itemHolders;
                // A missing holder or empty list leaves hasNewItem false, which clears the
                // category flag below.
                if (curHolderList != null && curHolderList.Count > 0)//包含道具
                {
                    for(int i = 0; i<curHolderList.Count;i++)
                    {
                        // Stops at the first new item: with three items where only the second is
                        // new, the loop checks two and exits.
                        bool flag = Singleton<CupidLevelControl>.GetInstance().CheckIsNewItem(curHolderList[i].id);
                        if (flag)
                        {
                            hasNewItem = true;
                            break;
                        }
                    }
                }
            }
            // The category flag is reset for the current role only when no item in it is still
            // new.
            if (!hasNewItem)
            {
                Singleton<CupidLevelControl>.GetInstance().ResetCategoryNewFlag(m_DressupCategoryData.m_category,gameGlobalData.CurGameRoleId);
            }

            // Refreshes the visible flag either way so it matches the controller's state.
            FreshNewFlag();
        }
    }
}
