/*
 * Drives one makeup category tab. Create instantiates the prefab and fills the icon, background
 * and new marker from the category data, and InitInfoLockState can optionally attach a
 * rewarded-video lock. All category buttons listen on one shared category click signal, so a click
 * dispatched by one button marks it selected and every other button unselected, which gives
 * radio-style tabs. A locked button sends the click to its lock control first. Item clicks
 * elsewhere trigger a recheck that clears this category's new marker once none of its items are
 * new.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// 十种化妆种类按钮
    /// </summary>
    public class MakeupCategoryButton : CocoUINormalButton
    {
        /// <summary>
        /// Prefab path passed to CocoLoad.Instantiate in Create.
        /// </summary>
        private const string DefaultMakeupCategoryPath = "prefabs/Makeup_Category";

        /// <summary>
        /// 按钮数据
        /// </summary>
        private TallenorMakeupCategoryData m_CategoryData;
        /// <summary>
        /// 是否被选中
        /// </summary>
        private bool m_IsSelect;

        [SerializeField]
        private Image m_CategoryIcon;


        [SerializeField]
        private Image m_CategoryBG;

        [SerializeField]
        private GameObject m_newFlag;

        /// <summary>
        /// Lock control found among the children by InitLockState; it is null when there is none or
        /// when locking is off, and then OnClick and IsLocked skip lock handling.
        /// </summary>
        protected GameButtonStateControl m_ButtonState;

        [Inject]
        public MakeupCategoryClickSignal makeupCategoryBtnClick { get; set; }
        [Inject]
        public ITallenorMakeupData MakeupData { get; set; }

        //点击itembutton  消息
        [Inject]
        public OnItemClickSignal ItemClickSignal { get; set; }

        /// <summary>
        /// Optional callback invoked with the category before the shared click signal is
        /// dispatched.
        /// </summary>
        public Action<TallenorMakeupCategory> ClickCategory;

        protected override void AddListeners()
        {
            base.AddListeners();
            // Subscribes to both shared signals; RemoveListeners drops them before calling the
            // base, mirroring this order.
            makeupCategoryBtnClick.AddListener(OnMakeupCategoryBtnClick);
            ItemClickSignal.AddListener(OnItemClick);
        }

        protected override void RemoveListeners()
        {
            makeupCategoryBtnClick.RemoveListener(OnMakeupCategoryBtnClick);
            ItemClickSignal.RemoveListener(OnItemClick);
            base.RemoveListeners();
        }

        /// <summary>
        /// Create and init one new itemButton
        /// </summary>
        public static MakeupCategoryButton Create(TallenorMakeupCategoryData data, Transform parent)
        {
            var prefabPath = DefaultMakeupCategoryPath;
            MakeupCategoryButton categoryButton = CocoLoad.Instantiate<MakeupCategoryButton>(prefabPath, parent, CocoLoad.TransStayOption.Non);
            categoryButton.InitInfo(data);
            return categoryButton;
        }

        /// <summary>
        /// 初始化化妆类型按钮数据
        /// </summary>
        /// <param name="data"></param>
        private void InitInfo(TallenorMakeupCategoryData data)
        {
            m_CategoryData = data;
            // The GameObject is renamed to the category enum name, so a category Eyeshadow gives
            // an object called Eyeshadow.
            name = m_CategoryData.Category.ToString();
            TallenorSprite.SetSprite(m_CategoryIcon, m_CategoryData.m_IconNormalPath);
            ChangeStatus();
            FreshNewFlag();
        }

        /// <summary>
        /// 类型数据
        /// </summary>
        public TallenorMakeupCategoryData CategoryData
        {
            get { return m_CategoryData; }
        }


        private void OnMakeupCategoryBtnClick(MakeupCategoryButton pBtn)
        {
            // Every category button receives this signal: the sender's button becomes selected and
            // all others unselected, so at most one tab shows the focus background.
            if (pBtn.CategoryData.Category == CategoryData.Category)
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
            if (m_IsSelect)
            {
                TallenorSprite.SetSprite(m_CategoryBG, "btn_item_focus");
            }
            else
            {
                TallenorSprite.SetSprite(m_CategoryBG, "btn_item_normal");
            }
        }

        protected override bool IsTouchEnabled
        {
            get
            {
                // A selected tab ignores touches, so tapping the active category does nothing.
                if (m_IsSelect)
                {
                    return false;
                }
                return base.IsTouchEnabled;
            }
        }


        protected override void OnClick()
        {
            // An unpaid lock takes the click: Work runs the lock's own flow and the category is
            // not opened.
            if(m_ButtonState != null && !m_ButtonState.IsPurchased)
            {
                m_ButtonState.Work();
                return;
            }
            if (m_IsSelect)
            {
                return;
            }

            if (ClickCategory != null)
            {
                this.ClickCategory(m_CategoryData.Category);
            }

            // The dispatch also reaches this button's own listener, and that is what marks it
            // selected.
            makeupCategoryBtnClick.Dispatch(this);
            this.onWork();
        }
        private void onWork()
        {
            if (this.m_ButtonState is GameBounsButtonStateControl)
            {
                var btn = (GameBounsButtonStateControl)m_ButtonState;
                btn.OnBounsWork();
            }
        }

        [Inject]
        public CategoryRVStateModel RvStateModel { get; set; }
        [Inject]
        public GameGlobalData GlobalData { get; set; }


        // load category state
        public void InitLockState(bool needLock)
        {
            // Must be called after Create, because the lock data uses the category set by
            // InitInfo.
            m_ButtonState = GetComponentInChildren<GameButtonStateControl>();
            if (m_ButtonState == null)
            {
                return;
            }
            var globalModel = CocoRoot.GetInstance<CocoGlobalRecordModel>();

            {
                if (needLock)
                {
                    var lockData = new TallenorLockableItemData();
                    lockData.itemId = m_CategoryData.Category.ToString();
                    // Lock entries are keyed by the category name, tied to the all-items store
                    // product at zero price, and unlocked through a rewarded video.
                    lockData.storeProductId = TallenorStoreID.AllItems;
                    lockData.price = 0;
                    lockData.lockType = CocoLockType.RV;
                    m_ButtonState.InitState(lockData, this.RvStateModel);
                    // When the lock control is released, OnClick runs again; with the lock
                    // purchased it then goes on to select the category.
                    m_ButtonState.OnReleased = OnClick;
                }
                else
                {
                    // Without locking, the lock visuals are hidden and the reference is dropped.
                    m_ButtonState.gameObject.SetActive(false);
                    m_ButtonState = null;
                }
            }
        }

        private void FreshNewFlag()
        {
            if (m_newFlag != null)
            {
                m_newFlag.SetActive(Singleton<CupidLevelControl>.GetInstance().CheckIsNewCategoryMakeUp(m_CategoryData.Category));
            }
        }

        private void OnItemClick()
        {
            bool hasNew = false;
            // Any item click rechecks this category: the scan stops at the first item still
            // flagged new, and the category's new flag is reset only when no such item is found.
            List<TallenorMakeupItemData> items = MakeupData.GetItemList(m_CategoryData.Category);
            for (int i = 0; i < items.Count; i++)
            {
                if (Singleton<CupidLevelControl>.GetInstance().CheckIsNewItem(items[i].ID))
                {
                    hasNew = true;
                    break;
                }
            }
            if (hasNew == false)
            {
                Singleton<CupidLevelControl>.GetInstance().ResetCategoryNewFlag(m_CategoryData.Category);
            }
            this.FreshNewFlag();
        }

        public bool IsLocked()
        {
            if (m_ButtonState != null)
            {
                return m_ButtonState.IsLocked;
            }
            return false;
        }


        public void UnLockCategory()
        {
        }

    }
}
