/*
 * A sticker entry in a scrolling list that adds its sticker by tap or by drag. SetData stores the
 * index, which loads the sprite from Resources and sets up the lock state once. Tapping an item
 * whose state control is not purchased runs that control instead of adding the sticker. A tap on
 * an unlocked item dispatches signalAddSticker at Vector3.zero. Dragging shows a copy image that
 * follows the pointer, and on release the same signal is dispatched with the copy's position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZenmeNia;
using Game.Common;

namespace Game.CoverShoot
{
    public class ContestStickerItemView : TallenorScrollDragButton
    {
        [SerializeField]
        private Image m_ContentImage;
        [SerializeField]
        private Image m_DragImage;

        /// <summary>
        /// -1 means no sticker is assigned, so UpdateImage does nothing until SetData sets an
        /// index.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// This flag is set on the first load, so the sprite and store state are built only once
        /// per view.
        /// </summary>
        private bool isLoad;
        private bool isMoved;
        private Coroutine guideCoroutine;
        
        public Action<CocoLockType, string> ItemClickAction;
        
        [Inject] public CoverShootData CoverShootData { get; set; }

        protected override void Start()
        {
            base.Start();
            // The drag copy stays hidden until a drag starts.
            m_DragTrans.gameObject.SetActive(false);
            UpdateImage();
        }

        public void SetData(int index)
        {
            m_Index = index;
            UpdateImage();
        }

        void UpdateImage()
        {
            if (m_Index != -1 && !isLoad)
            {   
                isLoad = true;
                InitStore();
                string path = "Stickers/" + CoverShootData.StickerFileNames[m_Index];
                m_ContentImage.sprite = Resources.Load<Sprite>(path);
                m_DragImage.sprite = m_ContentImage.sprite;
            }
        }

        protected override void OnClick() {
            // A drag after the press sets isMoved, so the release that ends a drag is not treated
            // as a tap.
            if(isMoved)
                return;
            
            // For a locked item, Work is run and no sticker is added.
            if (m_StateControl != null &&  !m_StateControl.IsPurchased) {
                m_StateControl.Work();
                return;
            } 
            
            
            base.OnClick();
            
            ItemClickAction(_itemLockType,name);
            CoverShootData.signalAddSticker.Dispatch(m_Index, Vector3.zero);
        }


        protected override void OnButtonPress(bool press) {
            base.OnButtonPress(press);
            if (press) {
                // Each new press clears the flag, and OnCCDragMove sets it again.
                isMoved = false;
            }
        }
        protected override void OnCCDragStart(PointerEventData eventData)
        {
            base.OnCCDragStart(eventData);
            m_DragTrans.gameObject.SetActive(true);
        }

        protected override void OnCCDragMove(PointerEventData eventData)
        {
            base.OnCCDragMove(eventData);
            isMoved = true;
        }

        protected override void OnCCDragEnd(PointerEventData eventData)
        {
            m_DragTrans.gameObject.SetActive(false);

            // The drag copy's final position becomes the position of the added sticker.
            CoverShootData.signalAddSticker.Dispatch(m_Index, m_DragTrans.position);

            base.OnCCDragEnd(eventData);
        }
        
        #region store func
        
        protected  Game.Common.ButtonStateControl m_StateControl;

        CocoLockType _itemLockType;
        
        [Inject]
        public CocoDressStateModel dressStateModel { get; set; }

        private readonly HashSet<string> _reachedRVCategoryIds = new HashSet<string>();

        private void InitStore() {
            TallenorLockableItemData data = new TallenorLockableItemData();
            // The id joins the prefix and the index; for example, index 3 gives
            // "Contest_Stickers_3".
            data.itemId = string.Format("Contest_Stickers_{0}", m_Index.ToString());
            data.storeProductId = TallenorStoreID.AllItems;
            data.price = 0;
            // Even indices are free and odd ones use the RV lock; for example, index 3 gives
            // RVIndex 1, so the lock is RV.
            int RVIndex = m_Index % 2;
            if (RVIndex == 0)
            {
                data.lockType = CocoLockType.Non;
            }
            else if (RVIndex == 1)
            {
                data.lockType = CocoLockType.RV;
            }
            
            m_StateControl = GetComponentInChildren<ButtonStateControl>();
            m_StateControl.InitState(data,dressStateModel);
            // Releasing the state control routes back to OnClick, which checks IsPurchased again.
            m_StateControl.OnReleased = OnClick;
            
            _itemLockType = data.lockType;
        }

        private void OnItemUsed(CocoLockType type) {
            if (type != CocoLockType.RV) {
                return;
            }
            
            if (!_reachedRVCategoryIds.Add("sticker")) {
                return;
            }
        }
        
        #endregion
    }
}
