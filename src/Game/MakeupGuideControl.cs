/*
 * Tracks which makeup categories the player has used and schedules a guide hint. Clicking a
 * category other than Hair, GirlHairColor or Accessories stores that button and starts a waiting
 * coroutine: 1.5 s for the first such click, 3 s afterwards. A finger down stops the pending wait
 * and a finger up restarts the 3 s wait. After the wait, GetPosition picks a target. If the
 * current category has no clicked item yet, the target is an unselected item in the list.
 * Otherwise it is the first unused category button visible across the screen. Item clicks add
 * their category to _category.
 */
using ZenmeNia;
using TabTale;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class MakeupGuideControl : GameView
    {
        [SerializeField]
        private Camera m_UICamera;
        /// <summary>
        /// Filled from GameMakeupUIControl when a target is searched for.
        /// </summary>
        List<MakeupItemButton> itemDataList;
        List<MakeupCategoryButton> categoryDataList;

        /// <summary>
        /// Categories that have had an item clicked, kept without duplicates.
        /// </summary>
        private List<TallenorMakeupCategory> _category = new List<TallenorMakeupCategory>();
        private List<TallenorMakeupCategory> _item = new List<TallenorMakeupCategory>();
        Coroutine hand;



        [Inject]
        public DownEventSignal m_DownSingal { get; set; }

        [Inject]
        public UpEventSignal m_UpEventSingal { get; set; }

        [Inject]
        public MakeupCategoryClickSignal m_CategoryBtnClickSignal { get; set; }

        [Inject]
        public MakeupItemClickSignal m_ItemBtnClickSignal { get; set; }

        private GameMakeupUIControl _GameMakeupUIControl;
        private MakeupCategoryButton _CurMakeupCategoryButton;

        protected override void AddListeners()
        {
            base.AddListeners();
            m_CategoryBtnClickSignal.AddListener(getMakeupCategoryButton);
            m_ItemBtnClickSignal.AddListener(OnItemClick);
            m_DownSingal.AddListener(OnSceneDown);
            m_UpEventSingal.AddListener(OnSceneUP);
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();
            m_CategoryBtnClickSignal.RemoveListener(getMakeupCategoryButton);
            m_ItemBtnClickSignal.RemoveListener(OnItemClick);
            m_DownSingal.RemoveListener(OnSceneDown);
            m_UpEventSingal.RemoveListener(OnSceneUP);
        }

        void OnSceneDown(FingerDownEvent downEvent)
        {
            if (hand != null)
            {
                StopCoroutine(hand);
            }
        }

        void OnSceneUP(FingerUpEvent downEvent)
        {
            hand = StartCoroutine(StartKeepTime());
        }

        /// <summary>
        /// True until the first qualifying category click, which gets the shorter 1.5 s wait.
        /// </summary>
        bool One=true;
        void getMakeupCategoryButton(MakeupCategoryButton pButton)
        {
            // Excluded categories return before init and before replacing the current button, so
            // they never start a hint.
            if(pButton.CategoryData.Category == TallenorMakeupCategory.Hair|| pButton.CategoryData.Category == TallenorMakeupCategory.GirlHairColor|| pButton.CategoryData.Category==TallenorMakeupCategory.Accessories)
            {
                return; 
            }
            init();
            _CurMakeupCategoryButton = pButton;
            if (One)
            {
                One = false;
                hand = StartCoroutine(StartKeepTime(true));
            }
            else
            {
                hand = StartCoroutine(StartKeepTime());
            }

        }

        /// <summary>
        /// Finds GameMakeupUIControl in the parents on first use and caches its category button
        /// list.
        /// </summary>
        void init()
        {
            if (_GameMakeupUIControl == null)
            {
                _GameMakeupUIControl = GetComponentInParent<GameMakeupUIControl>();
            }
            if (categoryDataList == null)
            {
                categoryDataList = _GameMakeupUIControl.CategoryButtonList;
            }
        }

        /// <summary>
        /// StartCoroutine runs this body up to its first yield before assigning hand, so at this
        /// point hand still refers to the previous wait, which is stopped here.
        /// </summary>
        IEnumerator StartKeepTime(bool isInit = false)
        {
            if (hand != null)
            {
                StopCoroutine(hand);
            }
            if (isInit)
            {
                yield return new WaitForSeconds(1.5f);
            }
            if (!isInit)
            {
                yield return new WaitForSeconds(3);
            }
            // Ends without a target if no category button has been chosen yet, for example after a
            // finger up before any category click.
            if (_CurMakeupCategoryButton == null)
            {
                yield break;
            }
            Vector3 tPosition = GetPosition(_CurMakeupCategoryButton.CategoryData.Category);
            // Vector3.zero is GetPosition's result when no target was found.
            if (tPosition != Vector3.zero)
            {
            }
        }

        public void StopFinger()
        {
            if (hand != null)
            {
                StopCoroutine(hand);
            }
        }

        void OnItemClick(MakeupItemButton pItemBtn)
        {
            SetCategory(pItemBtn.MakeupItemData.Category);
        }

        /// <summary>
        /// Adds the category only if it is not already recorded, so repeated clicks leave one
        /// entry.
        /// </summary>
        public void SetCategory(TallenorMakeupCategory pCategory)
        {
            if (!_category.Contains(pCategory))
            {
                _category.Add(pCategory);
            }
        }

        public bool HasCategory(TallenorMakeupCategory pCategory)
        {
            return _category.Contains(pCategory);
        }

        /// <summary>
        /// An unused current category targets an item. A used one targets the next unused category
        /// button, lowered by 0.3 in world y. The result is Vector3.zero when no category button
        /// qualifies.
        /// </summary>
        public Vector3 GetPosition(TallenorMakeupCategory pCategory)
        {
            Transform tTransform = null;
            if (!HasCategory(pCategory))
            {
                tTransform = GetItem();
                return tTransform.position;
            }

            tTransform = GetCategory();
            if (tTransform != null)
            {
                Vector3 v = tTransform.position;
                v.y -= 0.3f;
                return v;
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Returns the first unselected item lying more than 0.5 world units below the scroll
        /// rect's transform. If none qualifies, the first item in the list is returned.
        /// </summary>
        Transform GetItem()
        {
            itemDataList = _GameMakeupUIControl.ButtonList;

            foreach (MakeupItemButton item in itemDataList)
            {
                if (_ScrollRectTrans == null)
                {
                    // Cached from the first item's parent ScrollRect and reused for all later
                    // comparisons.
                    _ScrollRectTrans = item.GetComponentInParent<ScrollRect>().GetComponent<Transform>();
                }
                if (_ScrollRectTrans.position.y - item.transform.position.y > 0.5f)
                {
                    if (item.GetSelectState())
                    {
                        continue;
                    }
                    else
                    {
                        return item.transform;
                    }
                }
            }

            return itemDataList[0].transform;
        }

       public Transform _ScrollRectTrans;

        /// <summary>
        /// Skips categories already used and buttons outside 0.02–0.98 of the viewport width. Clamp
        /// changes any x outside that range, so x = 0.99 is skipped.
        /// </summary>
        Transform GetCategory()
        {
            foreach (MakeupCategoryButton categoryData in categoryDataList)
            {
                if (HasCategory(categoryData.CategoryData.Category))
                {
                    continue;
                }

                Vector3 screenPos = m_UICamera.WorldToViewportPoint(categoryData.transform.position);

                if (Mathf.Clamp(screenPos.x, 0.02f, 0.98f) != screenPos.x)
                {
                    continue;
                }
                return categoryData.transform;
            }
            return null;
        }
    }
}
