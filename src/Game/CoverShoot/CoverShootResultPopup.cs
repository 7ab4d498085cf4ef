/*
 * Shows three captured cover photos, slides them in one after another, and lets the player pick
 * one, storing the choice in CoverShootData.Instance.SelectPhotoId. Start runs Init first, which
 * scales and places the items, links each item's click to OnPhotoClick, indexes the items by
 * PhotoID, loads their sprites and hides the buttons. ShowPanel then animates the items in while
 * touch is disabled. Clicking an item enlarges it and moves it under m_Root_High, and the
 * previously chosen item shrinks back under m_Root_Low.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Game.CoverShoot
{
    public class CoverShootResultPopup : GameView
    {
        [SerializeField]
        private GameObject m_BtnClose;

        private bool issaveImage = false;

        [SerializeField]
        private GameObject mBtnOk;

        public GameObject mBtnSave;

        [SerializeField]
        private GameObject mNextButton;

        private CSResultItem m_SelectedItem;

        [SerializeField]
        private Transform m_Root_Low;

        [SerializeField]
        private Transform m_Root_High;

        [SerializeField]
        private GameObject _titleTxet;
        

        [SerializeField]
        private CSResultItem[] _itemViews;

        /// <summary>
        /// Keyed by PhotoID, so two items with the same PhotoID make Add throw in Init.
        /// </summary>
        private Dictionary<CoverPhotoID, CSResultItem> _photoViewDict;

        [InjectAttribute]
        public GameRecordStateModel recordStateModel { get; set; }

        [SerializeField]
        private GameObject handTip;

        [SerializeField]
        private float _originScale = 1;

        [SerializeField]
        private float _focusScale = 1.15f;

        // 与上下镜头的距离
        [SerializeField]
        private float _offsetX = 330f;

        
        protected override void Start()
        {
            base.Start();
            Init();
            StartCoroutine(ShowPanel());
        }

        private void Init()
        {
            mBtnOk.SetActive(false);
            _photoViewDict = new Dictionary<CoverPhotoID, CSResultItem>();

            //修改16：9位置
            if (CheckScreenRatio())
            {
                // CheckScreenRatio must run before the loop because it may overwrite _originScale,
                // which the loop applies. On a wide screen the outer items move to plus or minus
                // 400.
                _itemViews[0].transform.SetLocal_X(-_offsetX);
                _itemViews[2].transform.SetLocal_X(_offsetX);
            }

            foreach (var item in _itemViews)
            {
                item.onPhotoClick = OnPhotoClick;
                _photoViewDict.Add(item.PhotoID, item);

                item.transform.SetLocal_Y(768);
                item.transform.localScale = Vector3.one * _originScale;

                // PlayerPhotoDict must hold a texture for every item's PhotoID.
                var newSprite = CCTool.TextureToSprite(CoverShootData.Instance.PlayerPhotoDict[item.PhotoID]);
                item.SetSprite(newSprite);
            }

            mBtnSave.SetActive(false);
            m_BtnClose.SetActive(false);
            mNextButton.SetActive(false);
        }

        private IEnumerator ShowPanel()
        {
            // Touch stays off until the end of the sequence. The 0.2 s gaps make the three 0.8 s
            // tweens overlap, and the final 0.8 s wait lets the last one finish.
            CocoMainController.Instance.TouchEnable = false;
            CCAction.MoveLocalY(_photoViewDict[CoverPhotoID.CS_Cover_01].gameObject, 0, 0.8f, LeanTweenType.easeOutBack);
            yield return new WaitForSeconds(0.2f);
            CCAction.MoveLocalY(_photoViewDict[CoverPhotoID.CS_Cover_02].gameObject, 0, 0.8f, LeanTweenType.easeOutBack);
            yield return new WaitForSeconds(0.2f);
            CCAction.MoveLocalY(_photoViewDict[CoverPhotoID.CS_Cover_03].gameObject, 0, 0.8f, LeanTweenType.easeOutBack);
            yield return new WaitForSeconds(0.8f);

            // The hand hint appears only once, because the saved key stops it on later visits.
            if (!recordStateModel.HasKey("isShowCoverShootTip"))
            {
                handTip.SetActive(true);
                recordStateModel.SetData("isShowCoverShootTip", true);
            }

            _titleTxet.SetActive(true);
            CocoMainController.Instance.TouchEnable = true;
        }

        private void OnPhotoClick(CSResultItem item)
        {
            if (handTip.activeSelf)
            {
                handTip.SetActive(false);
            }

            mBtnOk.SetActive(true);

            // The previous item is reset first. SetSelected(false) also makes it clickable again.
            if (m_SelectedItem != null)
            {
                CCAction.ScaleTo(m_SelectedItem.gameObject, Vector3.one * _originScale, 0.25f, LeanTweenType.linear);
                m_SelectedItem.SetSelected(false);
                m_SelectedItem.transform.SetParent(m_Root_Low);
            }
            m_SelectedItem = item;

            CCAction.ScaleTo(m_SelectedItem.gameObject, Vector3.one * _focusScale, 0.30f, LeanTweenType.linear);
            m_SelectedItem.SetSelected(true);
            m_SelectedItem.transform.SetParent(m_Root_High);
            // This runs on every click, so the shared selection always matches the most recently
            // clicked photo.
            CoverShootData.Instance.SelectPhotoId = m_SelectedItem.PhotoID;
        }

        private bool CheckScreenRatio()
        {
            // For example, 1920x1080 gives 1.78, above 1.35, so the wider layout is used. 1024x768
            // gives 1.33 and keeps the serialized values.
            var ScreenRatio = (float)Screen.width / Screen.height;
            var ScreenRatioLimit = 1.35f;

            if (ScreenRatio > ScreenRatioLimit)
            {
                // 修改1.4倍大小
                _originScale = 1.2f;
                _focusScale = 1.4f;
                _offsetX = 400;
                return true;
            }

            return false;
        }
    }
}
