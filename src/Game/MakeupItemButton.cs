/*
 * Drives one makeup item tile. Create instantiates the prefab, and InitInfo stores the item data
 * and runs Init, which sets the icon, sets up the lock control, sizes the selection frame and
 * shows the new marker. A click on an unlocked item clears its new mark and dispatches the generic
 * item click signal. It then goes through onWork, which plays a sound and dispatches the makeup
 * item signal with this button. A click on a locked item starts an unlock instead, and onWork
 * resumes when the lock reports a temporary unlock. Buttons listen to the makeup item signal to
 * keep accessory categories single-select.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// 化妆选项按钮类型
    /// </summary>
    public class MakeupItemButton : CocoUINormalButton
    {
        //选项图标
        [SerializeField]
        private Image[] m_Icons;
        //选中标记图片
        [SerializeField]
        private GameObject m_Selected;
        //新出现物体，标记图标
        [SerializeField]
        private GameObject m_newFlag;
        private Vector3 m_TargetScale;
        //道具上锁类型
        public CocoLockType m_LockType;
        /// <summary>
        /// Item id recorded by onWork, in the same Category_Index form used for the lock data.
        /// </summary>
        public string m_itemId;

        #region Info

        /// <summary>
        /// 化妆数据
        /// </summary>
        protected TallenorMakeupItemData m_ItemData;
        /// <summary>
        /// 点击回调，暂时给设置建议按钮功能用的
        /// </summary>
        public Action OnItemCLick;

        //用于检查物品是否已解锁
        private TallenorLockableItemData lockData;


        #region extra

        /// <summary>
        /// RectTransform of the selection marker, cached in InitInfo before Init resizes it.
        /// </summary>
        private RectTransform m_SelectBGRT;

        /// <summary>
        /// 图标设置完成后的回调
        /// </summary>
        public Action<Image, TallenorMakeupItemData> OnIconSetFinished;

        #endregion

        #endregion

        #region 拖拽

        [SerializeField]
        private Transform m_DragBrush;

        private Vector3 m_StartEulerAngles;

        #endregion

        private TallenorLockableStateControl lockStateControl;

        #region Life cycle

        //点击itembutton  消息
        [Inject]
        public OnItemClickSignal ItemClickSignal { get; set; }

        /// <summary>
        /// Dispatched when change one itembutton selected state to selected
        /// </summary>
        [Inject]
        public MakeupItemClickSignal makeupItemClickSignal { get; set; }

        [Inject]
        public GameGlobalData gameGlobalData { get; set; }
        /// <summary>
        /// Data
        /// </summary>
        public TallenorMakeupItemData MakeupItemData
        {
            get { return m_ItemData; }
        }

        /// <summary>
        /// 是否 选中
        /// </summary>
        public bool Seleted
        {
            // Reads activeSelf directly, so unlike GetSelectState it expects m_Selected to be
            // assigned.
            get{return m_Selected.activeSelf;}
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            makeupItemClickSignal.AddListener(MakeupItemClick);
        }

        protected override void RemoveListeners()
        {
            // The unlock handler is detached here because InitLockStatus attached it to the child
            // lock control.
            if (lockStateControl != null)
            {
                lockStateControl.onTempUnlocked -= OnTempUnlocked;
            }
            makeupItemClickSignal.RemoveListener(MakeupItemClick);
            base.RemoveListeners();
        }

        /// <summary>
        /// Create MakeupItemButton
        /// </summary>
        public static MakeupItemButton Create(string prefabsPath, Transform parent)
        {
            MakeupItemButton itemButton = CocoLoad.Instantiate<MakeupItemButton>(prefabsPath, parent, CocoLoad.TransStayOption.Non);
            return itemButton;
        }


        public void InitInfo(TallenorMakeupItemData data)
        {
            m_ItemData = data;
            m_SelectBGRT = m_Selected.GetComponent<RectTransform>();
            Init();
        }

        /// <summary>
        /// With only a data argument, overload resolution prefers the one-parameter InitInfo, so
        /// this call forwards there rather than recursing.
        /// </summary>
        public void InitInfo(TallenorMakeupItemData data, TallenorMakeupCategory category = TallenorMakeupCategory.None)
        {
            InitInfo(data);
        }

        /// <summary>
        /// 初始化化妆选项按钮数据
        /// </summary>
        protected virtual void Init()
        {
            // Lock setup must come before the frame layout below, because that layout moves
            // lockStateControl.
            SetSprite();
            InitLockStatus();

            //设置点击框背景图片
            var bgInfo = GameMakeupData.GetSelectBGinfo(m_ItemData.Category, m_ItemData.m_Index);

            if (bgInfo.init)
            {
                // Layout comes from per-category, per-index data and is applied only when that
                // entry has been initialized.
                m_SelectBGRT.sizeDelta = bgInfo.size;
                m_SelectBGRT.transform.localPosition = bgInfo.position;
                if (lockStateControl != null)
                {
                    lockStateControl.transform.localPosition = bgInfo.lockstatePostion;
                }
                Image im = m_Selected.GetComponent<Image>();
                if (im != null)
                {
                    // SetNativeSize overwrites sizeDelta with the sprite's own size, so the
                    // configured size is assigned again afterwards.
                    im.SetNativeSize();
                    m_SelectBGRT.sizeDelta = bgInfo.size;
                }
            }
            FreshNewFlag();
        }


        /// <summary>
        /// 设置Icon贴图
        /// </summary>
        private void SetSprite()
        {
            m_Icons[0].sprite = null;
            TallenorSprite.SetSprite(m_Icons[0], m_ItemData.m_IconPaths[0]);

            // A second icon path is treated as a material resource and applied to the same icon
            // image.
            if (m_ItemData.m_IconPaths.Length > 1)
            {
                Material matp = Resources.Load<Material>(m_ItemData.m_IconPaths[1]);
                m_Icons[0].material = matp;
            }
            m_Icons[0].transform.localScale = Vector3.one;
            m_Icons[0].transform.localPosition = Vector3.zero;
        }
        #endregion

        #region Button state

        private TallenorLockableItemData GetButtonStateData()
        {
            TallenorLockableItemData data = new TallenorLockableItemData();
            // Lock ids pad the index to three digits: category Eyeshadow with index 7 gives
            // Eyeshadow_007, and the analytics key puts the scene id in front of it.
            data.itemId = string.Format("{0}_{1:D3}", m_ItemData.Category, m_ItemData.m_Index);
            data.storeProductId = TallenorStoreID.AllItems;
            data.price = 0;
            data.lockType = GetTallenorLockType(m_ItemData, gameGlobalData.CurGameRoleId);
            data.flurryKey = string.Format("{0}_{1}", this.gameGlobalData.CurSceneID.ToString(), data.itemId);

            // The resolved lock type is also exposed publicly through m_LockType.
            m_LockType = data.lockType;

            return data;

        }

        public static CocoLockType GetTallenorLockType(TallenorMakeupItemData itemData, GameRoleID roleID)
        {
            CocoLockType type = CocoLockType.Non;

            // The lock type depends only on the item ID, as reported by CupidLevelControl.
            type = Singleton<CupidLevelControl>.GetInstance().GetItemLockType(itemData.ID);

            return type;
        }

        #endregion

        #region 响应按钮点击

        protected override void OnClick()
        {
            base.OnClick();

            // A locked item starts its unlock flow and stops here; OnTempUnlocked later resumes
            // with onWork.
            if (this.ItemIsLocked())
            {
                return;
            }
            // Clearing the item's new mark before the signal lets category buttons recheck whether
            // their category still has new items.
            Singleton<CupidLevelControl>.GetInstance().RemoveNewItemList(m_ItemData.ID);
            this.FreshNewFlag();
            ItemClickSignal.Dispatch();
            this.onWork();
        }


        [Inject]
        public GameGlobalData globalData { get; set; }

        private void onWork()
        {
            if (lockStateControl is GameBounsButtonStateControl)
            {
                var btn = (GameBounsButtonStateControl)lockStateControl;
                btn.OnBounsWork();
            }
            // Same Category_Index id as the lock data, for example Eyeshadow_007.
            string itemId = string.Format("{0}_{1:D3}", m_ItemData.Category, m_ItemData.m_Index);
            m_itemId = itemId;
            ZenmeNia.CocoAudio.PlaySound(CocoAudioID.Button_Click_03, false);
            //发出化妆选项选中的消息
            makeupItemClickSignal.Dispatch(this);
            if (OnItemCLick != null)
            {
                OnItemCLick();
            }
        }

        private void MakeupItemClick(MakeupItemButton itemButton)
        {
            // Hats, necklaces, earrings and accessories are single-select: a click on a different
            // item of the same category deselects this one, and other categories are left
            // unchanged by this handler.
            if (itemButton.MakeupItemData.Category == TallenorMakeupCategory.GirlHat
                || itemButton.MakeupItemData.Category == TallenorMakeupCategory.GirlNecklace
                || itemButton.MakeupItemData.Category == TallenorMakeupCategory.GirlEarring
                || itemButton.MakeupItemData.Category == TallenorMakeupCategory.Accessories)
            {
                if (this.MakeupItemData.m_id != itemButton.MakeupItemData.m_id)
                {
                    if (itemButton.MakeupItemData.Category == this.MakeupItemData.Category)
                    {
                        this.SetUnselected();
                    }
                }
            }
        }

        public bool GetSelectState()
        {
            if (m_Selected == null)
            {
                return false;
            }
            // Null-safe counterpart of Seleted.
            return m_Selected.active;
        }

        public void SetSelected()
        {
            if (m_Selected == null)
            {
                return;
            }
            m_Selected.gameObject.SetActive(true);
        }

        public void SetUnselected()
        {
            if (m_Selected == null)
            {
                return;
            }
            m_Selected.gameObject.SetActive(false);
        }

        private void FreshNewFlag()
        {
            if (m_newFlag != null)
            {
                m_newFlag.SetActive(Singleton<CupidLevelControl>.GetInstance().CheckIsNewItem(m_ItemData.ID));
            }
        }

        public bool IsNewItem()
        {
            if (m_newFlag != null)
            {
                return m_newFlag.activeSelf;
            }
            return false;
        }

        #endregion


        #region **************************************加载一些数据*******************
        /// <summary>
        /// model data         customized
        /// </summary>
        [Inject]
        public CocoDressStateModel dressStateModel { get; set; }

        /// <summary>
        /// load lock status 
        /// </summary>
        private void InitLockStatus()
        {
            lockStateControl = GetComponentInChildren<TallenorLockableStateControl>();
            if (lockStateControl == null)
            {
                return;
            }
            lockData = GetButtonStateData();
            lockStateControl.InitState(lockData, dressStateModel);
            // Removing before adding keeps a repeated Init from subscribing the handler twice.
            lockStateControl.onTempUnlocked -= OnTempUnlocked;
            lockStateControl.onTempUnlocked += OnTempUnlocked;
            if (lockStateControl is GameBounsButtonStateControl)
            {
                var btn = (GameBounsButtonStateControl)lockStateControl;
                var bonusObj = btn.BounsObj;
                if (MakeupItemData.Category == TallenorMakeupCategory.Lipgloss || MakeupItemData.Category == TallenorMakeupCategory.Lipstick)
                {
                    var tran = bonusObj.GetComponent<Transform>();
                    // Lip categories move the bonus marker to (50, -35) in local space.
                    tran.localPosition = new Vector3(50, 35 - 70, 0);
                }

            }



        }

        /// <summary>
        /// spend diamond fail,check Itembtton 's state
        /// </summary>
        private bool ItemIsLocked()
        {
            if (lockStateControl == null)
            {
                // With no lock control the item is treated as unlocked, after an error is logged.
                Debug.LogError("There is no TallenorLockableStateControl !!! ");
                return false;
            }
            if (this.lockStateControl.IsPurchased)
            {
                return false;
            }

            // Unpaid items start an unlock attempt and report locked, so OnClick returns without
            // selecting.
            this.lockStateControl.TryUnlock();
            return true;
        }

        #endregion

        /// <summary>
        /// * buy Item or  Unlock Item finish
        /// </summary>
        private void OnTempUnlocked()
        {
            // After a temporary unlock the item is applied through onWork; the new-flag reset and
            // item click signal from OnClick are not repeated here.
            onWork();
        }
    }

}
