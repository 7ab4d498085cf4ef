/*
 * A thumbnail button for one photo filter in a selectable list. SetData must run before Start,
 * because Start's coroutine reads the stored index, sprite and filter data. The coroutine sets up
 * the lock state, waits a number of frames based on the index, fits the sprite into a 160 by 180
 * box and applies the filter's material. A click on an unlocked item dispatches signalChangeFilter
 * with its index, or -1 to clear. Every item listens to that signal and updates its own selection,
 * so the whole list stays in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using Game.Common;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

namespace Game.CoverShoot
{
    public class ContestFilterItemView : TallenorUISelectableButton
    {
        #region public method

        [Inject]
        public CoverShootData CoverShootData { get; set;}

        protected override void Start ()
        {
            base.Start();
            StartCoroutine(OnSetData());
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            CoverShootData.signalChangeFilter.AddListener(ChangeFilterHandler);
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners ();
            CoverShootData.signalChangeFilter.RemoveListener(ChangeFilterHandler);
        }

        public void SetData(int index, Sprite sprite)
        {
            m_Index = index;
            m_CurSprite = sprite;

            // The index is cast straight to GameInstaFilterType, so item order has to match the
            // enum order used as keys in FilterDataDic.
            var type = (GameInstaFilterType)index;
            data = CoverShootData.FilterDataDic[type];
        }
        private IEnumerator OnSetData()
        {
            InitButtonState();
            // Loading is staggered so material generation is spread over frames. Indices 0 to 4
            // wait one frame; index 8, for example, waits 16 frames.
            if(m_Index < 5)
                yield return TallenorWait.WaitForFrame(1);
            else
                yield return TallenorWait.WaitForFrame(m_Index*2);

            m_ContentImage.sprite = m_CurSprite;
            // Width is first scaled to fill the 180 height at the sprite's aspect ratio. A 400x300
            // sprite gives 240, which exceeds 160, so height becomes 160*300/400=120 and width
            // 160. A 100x200 sprite gives width 90 and keeps height 180.
            float tmpW = MAX_H * m_CurSprite.rect.width / m_CurSprite.rect.height;
            float tmpH;
            if(tmpW > MAX_W)
            {
                tmpH = MAX_W * m_CurSprite.rect.height / m_CurSprite.rect.width;
                tmpW = MAX_W;
            }
            else
            {
                tmpH = MAX_H;
            }
            var imgRtf = m_ContentImage.GetComponent<RectTransform>();
            imgRtf.SetSize(new Vector2( tmpW, tmpH));
            m_ContentImage.material = data.GenerateFilterMaterial();
            m_ContentImage.SetMaterialDirty();
        }
        public void SetSprite(Sprite sprite)
        {
            m_CurSprite = sprite;
            m_ContentImage.sprite = m_CurSprite;
        }

        protected override void OnClick()
        {
            // A locked item passes the click to its state control and skips selection.
            if(m_StateControl != null && !m_StateControl.IsPurchased)
            {
                m_StateControl.Work();
                return ;
            }

            // Clicking the selected item again clears the filter. The value -1 matches no item
            // index, so every listener deselects.
            if (IsSelected)
            {
                IsSelected = false;
                _selectBg.SetActive(true);
                CoverShootData.signalChangeFilter.Dispatch(-1);
            }
            else
            {
                ItemClickAction(_itemLockType, name);
                
                IsSelected = true;
                _selectBg.SetActive(false);
                CoverShootData.signalChangeFilter.Dispatch(m_Index);
            }
        }

        private void ChangeFilterHandler(int index)
        {
            // Each item runs this for every dispatch, so at most the item whose index matches
            // stays selected.
            IsSelected = index == m_Index;
            if (IsSelected)
            {
                _selectBg.SetActive(true);
            }
            else
            {
                _selectBg.SetActive(false);
            }
        }
        #endregion

        #region private methold

        private readonly int MAX_W = 160;
        private readonly int MAX_H = 180;


        [Inject] public CocoDressStateModel dressStateModel {get;set;}
        #region PRIVATE
        private void InitButtonState()
        {
            var itemData = new TallenorLockableItemData();
            itemData.itemId = $"Contest_PostProcessing_{m_Index.ToString()}";
            itemData.storeProductId = TallenorStoreID.AllItems;
            itemData.price = 0;
            // Lock type alternates by parity: even indices are free and odd indices need a
            // rewarded video.
            int index = m_Index % 2;
            if (index == 0)
            {
                itemData.lockType = CocoLockType.Non;
            }
            else if (index == 1)
            {
                itemData.lockType = CocoLockType.RV;
            }

            
            
            m_StateControl = GetComponentInChildren<ButtonStateControl>();
            m_StateControl.InitState(itemData, dressStateModel);
                        
            // Releasing the state control routes back into OnClick, which then checks IsPurchased
            // again.
            m_StateControl.OnReleased = OnClick;
            _itemLockType = itemData.lockType;
        }
        #endregion

        #endregion

        #region Fields

        [SerializeField] private Image m_ContentImage;
        [SerializeField] private GameObject _selectBg;

        public GameInstaFilterData data;

        private int m_Index;

        private Coroutine guideCoroutine;

        private Sprite m_CurSprite;

        public Action<CocoLockType, string> ItemClickAction;
        protected ButtonStateControl m_StateControl;
        private CocoLockType _itemLockType = CocoLockType.Non;
        #endregion

        protected override void OnDestroy()
        {
            // Drops the sprite reference before the base teardown runs.
            m_CurSprite = null;
            base.OnDestroy();
        }
    }
}
