/*
 * Represents one Cupid dress-up gift slot as a button, either holding a CupidLevelGiftDataBase or
 * acting as an empty reward-video box. The data-based Create overloads load the item and set up
 * its GameButtonStateControl. The index-based overloads place the box first among its siblings and
 * set up its GameBoxLockState. Clicking an empty box picks a random RV item, stores it in
 * GameRecordStateModel and starts an RV unlock. Clicking a filled slot clears its new flag, plays
 * a sound, reports through the static callbacks and dispatches CupidDuItemClickSignal. The static
 * delegates are shared by every instance, and m_enableClick gates clicks, presses and the
 * selection marker.
 */
using ZenmeNia;
using strange.extensions.signal.impl;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// Each dispatch makes every listening item re-run ChangeStatus to refresh its selection
    /// marker.
    /// </summary>
    public class GameCupidDuDressSignal : Signal
    {
    }

    public class GameCupidDuItem : CocoUINormalButton
    {
        [SerializeField]
        Image m_icon;

        [Inject]
        public CocoRoleControl roleControl { get; set; }

        [SerializeField]
        GameObject m_select;

        [SerializeField]
        GameObject m_particle;

        [SerializeField]
        GameObject m_newFlag;

        [SerializeField]
        GameButtonStateControl m_buttonStateControl;

        [SerializeField]
        GameBoxLockState m_boxLockState;

        /// <summary>
        /// Static, so one assignment serves all items. OnCheckItemDressed reports whether an item
        /// ID is worn. OnClickItemAction is invoked without a null check when a filled slot with a
        /// selection marker is clicked outside the open animation, so it must be set before that
        /// happens.
        /// </summary>
        public static DCheckItemDressed OnCheckItemDressed;
        public static Action<bool, string> OnClickItemAction;

        [Inject]
        public GameCupidDuDressSignal dressupItemBtnClickSignal { get; set; }

        [Inject]
        public CupidDuItemClickSignal cupidDuItemClickSignal { get; set; }

        [SerializeField]
        GameObject m_explosion;

        public CupidLevelGiftDataBase m_giftData;

        /// <summary>
        /// Receives the clicked item instead of OnClickItemAction while m_playOpenAnim is set.
        /// </summary>
        public static System.Action<GameCupidDuItem> OnRandomGetHolder;

        /// <summary>
        /// Set by SetHolder and cleared by FreshHolder; while true, clicks go to OnRandomGetHolder.
        /// </summary>
        public bool m_playOpenAnim = false;

        public bool m_enableClick = false;

        /// <summary>
        /// True after an empty-box click has started an RV unlock, false after a filled slot is
        /// clicked.
        /// </summary>
        public bool m_rvButtonClick = false;

        public int m_index;

        public CupidLevelGiftDataBase GiftData 
        {
            get
            {
                return m_giftData;
            }
        }

        /// <summary>
        /// The child GameButtonStateControl is looked up again here and replaces any value assigned
        /// in the inspector.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            m_buttonStateControl = gameObject.GetComponentInChildren<GameButtonStateControl>();
            if (m_explosion != null)
            {
                m_explosion.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Registers for GameCupidDuDressSignal so selection markers follow dress changes.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();
            dressupItemBtnClickSignal.AddListener(OnDressupItemBtnClick);
        }

        protected override void RemoveListeners()
        {
            dressupItemBtnClickSignal.RemoveListener(OnDressupItemBtnClick);
            base.RemoveListeners();
        }

        private void OnDressupItemBtnClick()
        {
            ChangeStatus();
        }

        public static GameCupidDuItem Create(string prefabsPath, CupidLevelGiftDataBase item, Transform parent)
        {
            GameCupidDuItem instance = CocoLoad.Instantiate<GameCupidDuItem>(prefabsPath, parent);
            instance.InitInfo(item);
            instance.InitStateControl();
            return instance;
        }

        public static GameCupidDuItem Create(GameObject go, CupidLevelGiftDataBase item, Transform parent)
        {
            GameCupidDuItem instance = CocoLoad.Instantiate<GameCupidDuItem>(go, parent);
            instance.InitInfo(item);
            instance.InitStateControl();
            return instance;
        }

        /// <summary>
        /// Sibling index 0 puts the new box before the existing children.
        /// </summary>
        public static GameCupidDuItem Create(GameObject go, Transform parent, int index)
        {
            GameCupidDuItem instance = CocoLoad.Instantiate<GameCupidDuItem>(go, parent);
            instance.transform.SetSiblingIndex(0);
            instance.InitInfo(index);
            instance.InitBoxStateControl(index);
            return instance;
        }

        public static GameCupidDuItem Create(string prefabPath, Transform parent, int index)
        {
            GameCupidDuItem instance = CocoLoad.Instantiate<GameCupidDuItem>(prefabPath, parent);
            instance.transform.SetSiblingIndex(0);
            instance.InitInfo(index);
            instance.InitBoxStateControl(index);
            return instance;
        }

        /// <summary>
        /// Only stores the data and marks the open animation; nothing visible changes until
        /// FreshHolder runs.
        /// </summary>
        public void SetHolder(CupidLevelGiftDataBase data) 
        {
            m_playOpenAnim = true;
            m_giftData = data;
        }

        /// <summary>
        /// Applies data set by SetHolder. InitInfo ignores null data, so the lock box stays visible
        /// only while m_giftData is still null, and the button state control is hidden either way.
        /// </summary>
        public void FreshHolder()
        {
            m_playOpenAnim = false;
            InitInfo(m_giftData);
            FreshNewFlag();

            if (m_boxLockState != null)
            {
                m_boxLockState.gameObject.SetActive(m_giftData == null);
            }

            if (m_buttonStateControl != null)
            {
                m_buttonStateControl.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Turning the effect off and on again restarts it even if it is already showing.
        /// </summary>
        public void PlayEffect() 
        {
            if (m_explosion != null) 
            {
                m_explosion.SetActive(false);
                m_explosion.SetActive(true);
            }
        }

        /// <summary>
        /// Null data returns at once and keeps the previous m_giftData. Otherwise the GameObject is
        /// renamed to the item ID before the visuals are refreshed.
        /// </summary>
        protected void InitInfo(CupidLevelGiftDataBase item)
        {
            if (item == null)
            {
                return;
            }

            m_giftData = item;

            if (gameObject != null)
            {
                gameObject.name = item.GetID();
            }

            Init();
        }

        /// <summary>
        /// Turns the slot into an empty box: the data is cleared, the object is named by the index
        /// and the "gift_red" sprite is shown, with the selection marker and new flag hidden.
        /// </summary>
        protected void InitInfo(int index)
        {
            m_giftData = null;
            name = index.ToString();
            m_index = index;
            if (m_select != null)
            {
                m_select.gameObject.SetActive(false);
            }
            if (m_icon != null)
            {
                m_icon.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>("gift_red");
            }
            if (m_newFlag != null)
            {
                m_newFlag.SetActive(false);
            }
        }

        /// <summary>
        /// The icon is loaded before SetNativeSize so the size matches the new sprite.
        /// </summary>
        protected void Init()
        {
            m_giftData.LoadIconImage(m_icon);
            ChangeStatus();

            if (m_icon != null)
            {
                m_icon.SetNativeSize();
            }

            SetParticleActive(false);
            FreshNewFlag();
        }

        public void SetParticleActive(bool active)
        {
            if (m_particle != null)
            {
                m_particle.SetActive(active);
            }
        }

        /// <summary>
        /// The selection marker shows only when clicks are enabled and OnCheckItemDressed reports
        /// the item as worn. With clicks enabled but no data, the marker is left unchanged.
        /// </summary>
        public void ChangeStatus()
        {
            if (!m_enableClick)
            {
                m_select.gameObject.SetActive(false);
            }
            else
            {
                if (m_giftData == null)
                {
                    return;
                }

                if (OnCheckItemDressed != null && OnCheckItemDressed(m_giftData.GetID()))
                {
                    m_select.gameObject.SetActive(true);
                }
                else
                {
                    m_select.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Once set, blocks further empty-box clicks.
        /// </summary>
        bool m_isClick;

        protected override void OnClick()
        {
            if (!m_enableClick)
            {
                return;
            }

            // Empty box path: a lock box exists and no gift is held yet.
            if (m_boxLockState != null && m_giftData == null)
            {
                // Nothing happens while a reward video request is in progress or after the box has
                // already been clicked.
                if (CocoMainController.AdsControl.IsRVRequesting || m_isClick)
                {
                    return;
                }

                m_isClick = true;

                // Forces the GetFree label and re-initialises the lock with RV data for a freshly
                // picked random item, priced 0, whose analytics key is the item ID itself.
                m_boxLockState.m_LabelState = TallenorLockableStateControl.LabelState.GetFree;
                var cupidRVItem = Singleton<CupidLevelControl>.GetInstance().RandomCupidRVItem();
                var stateModel = CocoRoot.GetInstance<GameRecordStateModel>();
                // The pick is saved in GameRecordStateModel.GetRecordRvItemId before the unlock
                // starts.
                stateModel.GetRecordRvItemId = cupidRVItem;
                TallenorLockableItemData args = new TallenorLockableItemData();
                args.itemId = cupidRVItem;
                args.storeProductId = TallenorStoreID.AllItems;
                args.price = 0;
                args.lockType = CocoLockType.RV;
                args.flurryKey = cupidRVItem;
                m_boxLockState.InitState(args, dressStateModel);
                m_rvButtonClick = true;
                m_boxLockState.UnLock();
                return;
            }

            if (m_giftData == null)
            {
                return;
            }

            m_rvButtonClick = false;
            Singleton<CupidLevelControl>.GetInstance().RemoveNewItemList(m_giftData.GetID());
            FreshNewFlag();
            // Item IDs containing "weapon" get their own click sound; all others share the default
            // one.
            if (m_giftData.GetID().Contains("weapon"))
            {
                CocoAudio.PlaySound("sound_effect/button_click_16", false);
            }
            else
            {
                CocoAudio.PlaySound("sound_effect/button_click_01", false);
            }


            // During the open animation the click is handed to OnRandomGetHolder. Otherwise the
            // current marker state and the ID go to OnClickItemAction. The signal below fires in
            // both cases.
            if (m_playOpenAnim)
            {
                if(OnRandomGetHolder != null)
                OnRandomGetHolder(this);
            }
            else if(m_select != null)
            {
                OnClickItemAction(m_select.activeInHierarchy, m_giftData.GetID());
            }
            cupidDuItemClickSignal.Dispatch(m_giftData.GetID());
        }

        /// <summary>
        /// When clicks are disabled, the base press handling and its feedback are skipped.
        /// </summary>
        protected override void OnButtonPress(bool press)
        {
            if (!m_enableClick)
            {
                return;
            }
            base.OnButtonPress(press);

        }

        /// <summary>
        /// Shows the flag only for held data that CupidLevelControl still lists as new.
        /// </summary>
        public void FreshNewFlag()
        {
            if (m_newFlag != null)
            {
                m_newFlag.SetActive(m_giftData != null && Singleton<CupidLevelControl>.GetInstance().CheckIsNewItem(m_giftData.GetID()));
            }
        }

        public void HideNewFlag()
        {
            if (m_newFlag != null)
            {
                m_newFlag.SetActive(false);
            }
        }

        [Inject]
        public CocoDressStateModel dressStateModel { get; set; }

        /// <summary>
        /// Visibility is set in stages. The button control first follows whether data exists, the
        /// lock box takes the opposite, then m_enableClick overrides the button control. Only when
        /// both data and an item holder exist is the button control forced on and initialised.
        /// </summary>
        public void InitStateControl()
        {
            m_buttonStateControl = GetComponentInChildren<GameButtonStateControl>();
            if (m_buttonStateControl == null)
            {
                return;
            }

            m_buttonStateControl.gameObject.SetActive(!(m_giftData == null));
            if (m_boxLockState != null)
            {
                m_boxLockState.gameObject.SetActive(m_giftData == null);
            }

            m_buttonStateControl.gameObject.SetActive(m_enableClick);

            if (m_giftData == null)
            {
                return;
            }

            var holder = m_giftData.GetItemHolder();
            if (holder == null)
            {
                return;
            }

            TallenorLockableItemData args = new TallenorLockableItemData();
            args.itemId = m_giftData.GetID();
            args.storeProductId = TallenorStoreID.AllItems;
            args.price = holder.price;
            args.lockType = Singleton<CupidLevelControl>.GetInstance().GetItemLockType(m_giftData.GetID());
            // Example: parent holder "cupid", linked parent "top" and order 4 give the key
            // "cupid_top_005".
            args.flurryKey = string.Format("{0}_{1}_{2:D3}", holder.ParentHolder.id, holder.LinkedDressItemHolder.ParentHolder.id, holder.order + 1);
            m_buttonStateControl.gameObject.SetActive(true);
            m_buttonStateControl.InitState(args, dressStateModel);
            // Releasing the state control runs the same click logic as tapping the item.
            m_buttonStateControl.OnReleased = OnClick;
        }

        /// <summary>
        /// Does nothing without a lock box. Otherwise the lock box replaces the button control and
        /// gets RV data at price 0; index 7 gives item ID "7" and key "7_7_007".
        /// </summary>
        public void InitBoxStateControl(int index)
        {

            if (m_boxLockState != null)
            {
                m_buttonStateControl.gameObject.SetActive(false);
                m_boxLockState.gameObject.SetActive(true);
                m_boxLockState.InitUI(index);
                TallenorLockableItemData args = new TallenorLockableItemData();
                args.itemId = index.ToString();
                args.storeProductId = TallenorStoreID.AllItems;
                args.price = 0;
                args.lockType = CocoLockType.RV;
                args.flurryKey = string.Format("{0}_{1}_{2:D3}", index, index, index);
                m_boxLockState.InitState(args, dressStateModel);
            }
        }

        public void HideBoxStateControl()
        {
            if (m_boxLockState != null)
            {
                m_boxLockState.gameObject.SetActive(false);
            }
        }
    }
}
