/*
 * Runs a two-step photo editor for the contest cover: the player first picks a filter for their
 * photo, then places stickers on it and saves the result. Start sets up the filter step and builds
 * one filter item per entry in the contest data's filter dictionary. StartStep then slides the
 * right menu in and moves those items into the filter grid. The "btnFilterNext" click switches to
 * the sticker step and shows the download button. The filter-change and add-sticker signals from
 * the shared CoverShootData change the image material and add stickers, and OnSavePhoto captures
 * the area between two marker transforms and saves it.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

namespace Game.CoverShoot
{
    public class ContestFilterStickerView : GameView
    {
        [SerializeField] Image m_ContentImage;
        [SerializeField] private Transform m_GridFilter;
        [SerializeField] private Transform m_GridSticker;

        [SerializeField]
        private Transform m_Content;
        [SerializeField] private Transform m_ScorllFilter;
        [SerializeField] private Transform m_ScorllSticker;

        [SerializeField] private Transform m_RightMenu;

        /// <summary>
        /// Filter items are created under this parent and stay there until OnStartStep moves them
        /// into m_GridFilter.
        /// </summary>
        [SerializeField] private Transform m_tempParent;

        [SerializeField] private GameObject m_TitleSticker;
        [SerializeField] private GameObject m_TitleFilter;
        [SerializeField] private GameObject m_btnDownload;
        [SerializeField] private CocoUINormalButton m_btnFilterNext;
        [SerializeField] private CocoUINormalButton m_btnStickerNext;

        [SerializeField] CocoScrollControl m_StickerScroll;
       
        /// <summary>
        /// Marker transforms whose screen positions give the corners of the saved capture: start is
        /// the lower-left corner and end is the upper-right.
        /// </summary>
        [SerializeField] Transform m_StartPos;
        [SerializeField] Transform m_EndPos;

        [SerializeField]
        private Transform rightTrans;
        [SerializeField]
        private Transform middleTrans;
        private List<GameObject> filterList;
        
        /// <summary>
        /// Set while a save is running so repeated download clicks don't start another capture;
        /// cleared when the save finishes.
        /// </summary>
        private bool isSaving;
        
        // Track which rewarded-video category IDs have been crossed
        private readonly HashSet<string> _reachedRVCategoryIds = new HashSet<string>();

        [Inject]
        public CoverShootData contestData {
            get;
            set;
        }

        [Inject] public CocoUIButtonClickSignal uiButtonClickSignal { get; set; }

        protected override void Awake()
        {
            base.Awake();
            // The view starts at local x 2000 and stays there until StartStep sets x back to 0.
            transform.SetLocal_X(2000);
        }

        protected override void Start()
        {
            base.Start();
            // Initial state is the filter step: filter scroll and title shown, sticker scroll,
            // sticker title and all action buttons hidden.
            m_ScorllSticker.gameObject.SetActive(false);
            m_ScorllFilter.gameObject.SetActive(true);
            m_btnStickerNext.gameObject.SetActive(false);
            m_btnFilterNext.gameObject.SetActive(false);
            m_btnDownload.SetActive(false);

            m_TitleFilter.SetActive(true);
            m_TitleSticker.SetActive(false);
            // The right menu starts at x 140 and OnStartStep tweens it to -110.
            m_RightMenu.transform.SetLocal_X(140f);
            filterList = new List<GameObject>();

            LoadFilterItem();
            StartStep();
           
            // On iPhone X the right and middle panels are moved down 21.5 local units each.
            if (GameGlobalData.IsIphoneX())
            {
                Vector3 vector = rightTrans.localPosition;  
                vector.y -= 21.5f;
                rightTrans.localPosition =vector;  
                vector=middleTrans.localPosition;
                vector.y -= 21.5f; 
                middleTrans.localPosition = vector;
            }
        }

        private void LoadFilterItem()
        {
            // One item per filter dictionary key; item i is given index i, so the indices run from
            // 0 to count-1.
            int count = contestData.FilterDataDic.Keys.Count;
            Sprite tmpSprite = CCTool.TextureToSprite(CoverShootData.Instance.PlayerTargetPhoto);
            for (int i = 0; i < count; i++)
            {
                ContestFilterItemView script = CocoLoad.Instantiate<ContestFilterItemView>("FilterSticker/ContestFilterItem", m_tempParent,CocoLoad.TransStayOption.Non);

                script.SetData(i, tmpSprite);
                script.ItemClickAction = OnItemUsed;
                // Names are zero-padded to three digits, e.g. index 7 gives "FilterItem_007".
                script.name = "FilterItem_" + i.ToString("000");
                filterList.Add(script.gameObject);
            }
        }

        void StartStep()
        {
            Sprite tmpSprite = CCTool.TextureToSprite(CoverShootData.Instance.PlayerTargetPhoto);
            m_ContentImage.sprite = tmpSprite;
            // Returns the view to x 0, undoing the 2000 offset set in Awake.
            transform.SetLocal_X(0);
            StartCoroutine(OnStartStep());
        }


        IEnumerator OnStartStep()
        {
            //当前页面展示的时候右边栏伸出来
            LeanTween.moveLocalX(m_RightMenu.gameObject, -110f, 0.5f);
            // Waits 0.7 s, longer than the 0.5 s menu tween, so the items are moved only after the
            // menu has slid in.
            yield return new WaitForSeconds(0.7f);

            Sprite tmpSprite = m_ContentImage.sprite;
            for (int i = 0; i < filterList.Count; i++)
            {
                // Reparents each item from m_tempParent into the filter grid and gives it the
                // photo sprite now set on m_ContentImage.
                filterList[i].transform.SetParent(m_GridFilter);
                filterList[i].GetComponent<ContestFilterItemView>().SetSprite(tmpSprite);
            }

            m_GridFilter.transform.SetLocal_Y(-1000);
            m_btnFilterNext.gameObject.SetActive(true);
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            this.contestData.signalChangeStep.AddListener(this.ChangeStepHandler);
            this.contestData.signalAddSticker.AddListener(this.AddStickerHandler);
            this.contestData.signalChangeFilter.AddListener(this.OnChangeFilterHandler);
            this.uiButtonClickSignal.AddListener(this.OnUIButtonClick);
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();
            this.contestData.signalChangeStep.RemoveListener(this.ChangeStepHandler);
            this.contestData.signalAddSticker.RemoveListener(this.AddStickerHandler);
            this.contestData.signalChangeFilter.RemoveListener(this.OnChangeFilterHandler);
            this.uiButtonClickSignal.RemoveListener(this.OnUIButtonClick);
        }

        protected void OnUIButtonClick(CocoUINormalButton button)
        {
            switch (button.ButtonKey)
            {
                case "btnFilterNext":
                                                                {
                                                                    // Goes straight to the step handler, the same one
                                                                    // that signalChangeStep calls.
                                                                    ChangeStepHandler(ContestStep.Sticker);
                                                                    break;
                                                                }
                case "btnDownload":
                                                                {
                    // A click while a save is running is ignored.
                    if (!isSaving)
                    {
                        isSaving = true;
                        StartCoroutine(OnSavePhoto());
                    }

                    break;
                                                                }
            }
        }

        [Inject]
        public SaveImageSignal saveImageSignal { get; set; }

	    IEnumerator OnSavePhoto()
        {
	        yield return new WaitForSeconds(0.5f);// "这0.5是为了挪开大头ui节占用资源";
	        // Clears the selected state of every non-null sticker so the capture is taken with
	        // none selected.
	        contestData.Stickers.ForEach(item => {
		        if (item != null)
		        {
			        item.isSelected = false;
		        }
	        });
	        // Waiting for end of frame lets the deselection render before the screen is read.
	        yield return new WaitForEndOfFrame();
    	    var startPos = CocoMainController.UICamera.WorldToScreenPoint(m_StartPos.position);
	        var endPos = CocoMainController.UICamera.WorldToScreenPoint(m_EndPos.position);
	        
	        // Width and height come from the two screen points, e.g. start (100, 200) and end
	        // (500, 600) give a 400 by 400 rect at (100, 200); if end lies left of or below start,
	        // the size is negative.
	        var rectW = endPos.x - startPos.x;
	        var rectH = endPos.y - startPos.y;
	        // The download button is hidden only for the capture call, then shown again.
	        m_btnDownload.SetActive(false);

	        Texture2D texture = CCShot.CaptureCameras(new Rect(startPos.x, startPos.y, rectW, rectH),new Camera[]{CocoMainController.UICamera});
		    m_btnDownload.SetActive(true);
		    string path = CCShot.SaveTexture("contest_preview.png", texture);
		    Debug.LogError(path + "  rect:" + startPos.x + "  " +startPos.y +"  "+ rectW +"  " + rectH);
		    Destroy(texture);
		    // In the editor the flag is cleared at once; on device it is cleared in the
		    // saveImageSignal callback, whatever isSuc is.
		    if(Application.isEditor)
		    {
			    isSaving = false;
		    }
		    else
		    {
		        saveImageSignal.Dispatch(path, (isSuc) =>
		        {
			        isSaving = false;
		        });
			}
        }
        
    	

        void OnChangeFilterHandler(int index)
        {
            // -1 means no filter: the material is cleared. Any other value is cast to
            // GameInstaFilterType and must be a key of FilterDataDic, or the indexer throws.
            if (index != -1)
            {
                var filterType = (GameInstaFilterType) index;

                var filterData = contestData.FilterDataDic[filterType];
                
                m_ContentImage.material = filterData.GenerateFilterMaterial();
                m_ContentImage.SetMaterialDirty();
            }
            else
            {
                m_ContentImage.material = null;
            }

            // The chosen index is stored even when it is -1.
            contestData.PlayerFilterType = index;
        }

        void ChangeStepHandler(ContestStep step)
        {
            if (step == ContestStep.Sticker)
            {
                // Swaps the filter UI for the sticker UI, then builds one sticker item for each
                // entry in StickerFileNames.
                m_ScorllFilter.gameObject.SetActive(false);
                m_ScorllSticker.gameObject.SetActive(true);
                m_btnFilterNext.gameObject.SetActive(false);
                m_TitleFilter.SetActive(false);
                m_TitleSticker.SetActive(true);
                
                for (int i = 0; i < contestData.StickerFileNames.Count; i++)
                {
                    GameObject stickerItem = CocoLoad.Instantiate("FilterSticker/ContestStickerItem", m_GridSticker,CocoLoad.TransStayOption.Non);
                    ContestStickerItemView script = stickerItem.GetComponent<ContestStickerItemView>();

                    script.SetData(i);
                    script.name = "StickerItem_" + i.ToString("000");
                    script.ItemClickAction =OnItemUsed;
                }

                // Sets up the sticker scroll after all items are in the grid.
                m_StickerScroll.InitSize();
                m_StickerScroll.SetGridEnable(true);
                m_GridSticker.transform.SetLocal_Y(-10000);

                m_btnDownload.SetActive(true);
                // Starts the download button at scale zero and grows it to full size over 0.7 s
                // after a 0.5 s delay, with an overshoot ease.
                m_btnDownload.transform.localScale = Vector3.zero;
                LeanTween.scale(m_btnDownload, Vector3.one, 0.7f).setEaseOutBack().setDelay(0.5f);
            }
        }

        private void AddStickerHandler(int index, Vector3 worldPos)
        {
            Vector3 itemPos = contestData.GetRandomStickerPostion();

            // A world position of exactly zero means "no target": the sticker goes to the random
            // position from the contest data.
            bool hasNeedPosPos = !worldPos.Equals(Vector3.zero);
            if (hasNeedPosPos)
            {
                itemPos = m_ContentImage.transform.parent.InverseTransformPoint(worldPos);
                // The position is taken in the image parent's local space and must fall in x
                // -146..146, y -158..158; e.g. (200, 0) is outside, so no sticker is created.
                var visibleRect = new Rect(-146f, -158f, 292f, 316f);
                if (!visibleRect.Contains(itemPos))
                {
                    return;
                }
            }
            
            GameObject go = CocoLoad.Instantiate("FilterSticker/ContestStickerOperateItem", m_ContentImage.transform.parent,CocoLoad.TransStayOption.Non);
            ContestStickerOperateItemView script = go.GetComponent<ContestStickerOperateItemView>();
            // Each new sticker is added to the shared list that OnSavePhoto deselects, and it
            // starts selected.
            contestData.Stickers.Add(script);
            script.SetData(index);
            script.isSelected = true;

            go.transform.localPosition = itemPos;
        }
        
        
        private void OnItemUsed(CocoLockType type, string str)
        {
            // Only RV clicks are recorded; other lock types return without any change.
            if (type != CocoLockType.RV)
            {
                return;
            }
        
            _reachedRVCategoryIds.Add(str);
        }
    }
}
