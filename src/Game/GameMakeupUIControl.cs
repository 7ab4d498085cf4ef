/*
 * Drives a makeup screen. It builds category buttons from the makeup data, filtered by the current
 * role's gender, and selects the first one by dispatching the same signal a user click sends. A
 * category click slides the item grid away, rebuilds it from owned items, and marks the items the
 * role currently wears, as reported by GetItemIndexs. Boy hair, beard and moustache categories
 * also fill a separate hair-color grid and slide its panel in or out. Injected signals are
 * subscribed in AddListeners and removed in RemoveListeners, and Init reads injected properties,
 * so it relies on them being set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TabTale;
using ZenmeNia;
using UnityEngine.UI;

namespace Game
{
    public class GameMakeupUIControl : GameView
    {
        [SerializeField]
        private MakeupNewControl m_MakeupControl;

		[Inject] 
		public MakeupCategoryClickSignal         categoryClickSignal { get; set; }

		[Inject] 
		public MakeupItemClickSignal            makeupItemClickSignal { get; set; }

        [Inject]
        public ZenmeNia.ITallenorMakeupData MakeupData { get; set; }


        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        [Inject]
        public ZenmeNia.CocoRoleControl roleControl { get; set; }

        [Inject]
        public ZenmeNia.UpdateRvStatusSignal refreshRvSignal { get; set; }

        [Inject]
        public ZenmeNia.CocoStoreUpdateStateSignal updateStateSignal { get; set; }

        [SerializeField]
        private GridLayoutGroup CategotyGridGroup;

        [SerializeField]
        private GridLayoutGroup ItemGridGroup;

        [SerializeField]
        private GridLayoutGroup ItemHairColor;

        [SerializeField]
        private GameObject m_hairColorParent;

        [SerializeField]
        private BgSwitch m_switch;

        [SerializeField]
        private ScrollRect ItemScrollRect;

        /// <summary>
        /// Null until InitCategories runs. After that it holds the category buttons in creation
        /// order, and the first one is the one auto-selected.
        /// </summary>
        private List<MakeupCategoryButton> _CategoryButtonList;

        /// <summary>
        /// Holds only the item buttons of the shown category. InitCategoryItems clears and refills
        /// it. The clear button added after the items is not in it.
        /// </summary>
        private List<MakeupItemButton> m_ButtonList = new List<MakeupItemButton>();

        /// <summary>
        /// Created once, on the first InitHairColorByCategory call, and then reused. Each later
        /// call only re-initialises buttons by position.
        /// </summary>
        private List<MakeupItemButton> m_hairButtonList = new List<MakeupItemButton>();

        /// <summary>
        /// Lets OnCategoryClick ignore repeat clicks on the shown category. GetItemButton uses it
        /// to reject other categories.
        /// </summary>
        private MakeupCategoryButton m_CurCategoryButton = null;

        private ZenmeNia.TallenorMakeupCategory m_curCategory;

        protected override void AddListeners()
        {
            // The base class subscribes first, and RemoveListeners unsubscribes in the reverse
            // order. Both refresh signals lead to ReFreshRv.
            base.AddListeners();
            categoryClickSignal.AddListener(OnCategoryClick);
            makeupItemClickSignal.AddListener(OnItemClickSignal);
            refreshRvSignal.AddListener(ReFreshRv);
            updateStateSignal.AddListener(ReFreshRv);
        }

        protected override void RemoveListeners()
        {
            categoryClickSignal.RemoveListener(OnCategoryClick);
            makeupItemClickSignal.RemoveListener(OnItemClickSignal);
            refreshRvSignal.RemoveListener(ReFreshRv);
            updateStateSignal.RemoveListener(ReFreshRv);
            base.RemoveListeners();
        }

        public List<MakeupItemButton> ButtonList
        {
            get
            {
                return m_ButtonList;
            }
        }

        public List<MakeupCategoryButton> CategoryButtonList
        {
            get
            {
                return _CategoryButtonList;
            }
        }

        public void Init()
        {
            // On iPhone X the category panel's parent moves 30 units down before the buttons are
            // built.
            if (GameGlobalData.IsIphoneX())
            {
                Vector3 vec = CategotyGridGroup.transform.parent.localPosition;
                vec.y -= 30;
                CategotyGridGroup.transform.parent.localPosition = vec;
            }
            InitCategories();

            if (m_switch != null)
            {
                m_switch.Switch();
            }
        }

		private void InitCategories()
		{
			var categoryList = MakeupData.GetCategoryList();
			MakeupCategoryButton button = null;
			_CategoryButtonList = new List<MakeupCategoryButton>();

			// Girls and boys get different grid offsets and cell heights (140 against 143).
			if (gameGlobalData.CurRoleIsGirl)
			{
				CategotyGridGroup.gameObject.transform.localPosition = new Vector3(-33.7f, -32, 0);
				CategotyGridGroup.cellSize = new Vector2(200f, 140);
			}
			else
			{
				CategotyGridGroup.gameObject.transform.localPosition = new Vector3(-43.7f, -81.84f, 0);
				CategotyGridGroup.cellSize = new Vector2(200f, 143);
			}

            bool isNew = false;
            // Reads index 0, so the category list is expected to be non-empty.
            TallenorMakeupCategory category = categoryList[0].Category;
            isNew = Singleton<CupidLevelControl>.GetInstance().GetNewMakeUpCategory(ref category);

			for (int i = 0; i < categoryList.Count; ++i)
			{
				var cateData = categoryList[i];
				// Categories skipped here get no button: None, those of the other gender, and the
				// hair color, hair and accessory categories.
				if(cateData.Category == TallenorMakeupCategory.None)
					continue;
				if (GameMakeupData.IsGirlMakeupItem(cateData.Category) != gameGlobalData.CurRoleIsGirl)
					continue;
                if (cateData.Category == TallenorMakeupCategory.GirlHairColor || cateData.Category == TallenorMakeupCategory.Hair || cateData.Category == TallenorMakeupCategory.Accessories)
                    continue;
				MakeupCategoryButton mButton = MakeupCategoryButton.Create(categoryList[i], CategotyGridGroup.transform);
				mButton.ClickCategory = OnCategoryCLick;
                _CategoryButtonList.Add(mButton);

                // Remembers the first button that passes the filters, so it can be selected
                // automatically at the end.
                if (button == null)
                {
                    button = mButton;
                }
                // MakeupRVCategory decides the button's initial lock state for that category.
                bool isLocked = GameMakeupData.MakeupRVCategory(cateData.Category);
                mButton.InitLockState(isLocked); 

            }
			if (button != null)
			{
				// Dispatching the signal sends the first category through OnCategoryClick, exactly
				// as a user click would.
				this.categoryClickSignal.Dispatch(button);
			}
		}

        private void OnCategoryCLick(TallenorMakeupCategory category)
        {
        }

        private void OnItemClickSignal(MakeupItemButton button)
        {
            // A beard or moustache item click refreshes the color grid for that category, so the
            // selected color follows the current item.
            if (button.MakeupItemData.Category == TallenorMakeupCategory.Beards || button.MakeupItemData.Category == TallenorMakeupCategory.Moustache)
            {
                InitHairColorByCategory(button.MakeupItemData.Category);
            }
        }

		private void OnCategoryClick(MakeupCategoryButton pButton)
		{
			// Re-clicking the current category does nothing. This stops a second coroutine from
			// rebuilding the same list.
			if(m_CurCategoryButton == pButton)
				return;
            // The color grid is refreshed before the item list coroutine starts. m_curCategory is
            // updated last, and OnItemClick reads it.
            InitHairColorByCategory(pButton.CategoryData.Category);

            m_CurCategoryButton = pButton;

            StartCoroutine(UpdateItemList(pButton.CategoryData));

            m_MakeupControl.SetCategoryData(pButton.CategoryData);
            m_curCategory = pButton.CategoryData.Category;
        }

        private void OnItemClick()
        {
            // Only boy hair, beards and moustaches have a color panel. The loop checks whether any
            // item button is still selected.
            if (m_curCategory ==  TallenorMakeupCategory.Beards || m_curCategory == TallenorMakeupCategory.Hair_Boy || m_curCategory == TallenorMakeupCategory.Moustache)
            {
                bool isFind = true;
                for (int i = 0; i < m_ButtonList.Count; i++)
                {
                    if (m_ButtonList[i].Seleted)
                    {
                        isFind = false;
                        break;
                    }
                }
                if (isFind)
                {
                    // With nothing selected the panel goes to x = 218, the same position used for
                    // categories without colors. Otherwise it goes to x = 100.
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(218f, 0f, 0f), 0.5f).setEaseInOutSine();
                }
                else
                {
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(100, 0f, 0f), 0.5f).setEaseInOutSine();
                }
            }
        }

        private IEnumerator UpdateItemList(TallenorMakeupCategoryData data)
        {
            // Touch stays off for the whole swap. Waiting 0.3 s matches the slide to y = -768, so
            // the old children are removed only after they are off screen.
            CocoMainController.Instance.TouchEnable = false;
            CCAction.MoveLocalY(ItemGridGroup.gameObject, -768f, 0.3f, LeanTweenType.linear);
            yield return new WaitForSeconds(0.3f);
            ItemGridGroup.transform.RemoveAllChildren();
            InitCategoryItems(data.Category);
            // Touch is re-enabled one frame after the rebuild, once the new buttons have had a
            // frame.
            yield return new WaitForEndOfFrame();
            CocoMainController.Instance.TouchEnable = true;
        }

		private void InitCategoryItems(TallenorMakeupCategory category)
		{
            bool isFind = false;
            // Cleared so the next hair-color icon callback reads the role's hair id again. A new
            // category may follow a dress change.
            _InitRoleHairColor = false;
            ItemGridGroup.SetInfo(GameMakeupData.GetGridInfo(category));
			var items = MakeupData.GetItemList(category);
			var buttonPrefabPath = MakeupData.GetCategoryData(category).m_ItemPrefabsPath;


            // Holds the indexes the role wears in this category. They are used below to preselect
            // matching buttons.
            List<int> itemIndexs = GetItemIndexs(category);
            m_ButtonList.Clear();

            // Stays true when no shown item is worn. The color grid selection and the panel
            // position both depend on it.
            bool isFirstIndex = true;
            if (items != null)
            {
                int number = 0;
                for (int i = 0; i < items.Count; i++)
                {
                    // Beard and moustache colors appear in the color grid, not in the item grid.
                    if (items[i].Category == TallenorMakeupCategory.BoyBeardColor || items[i].Category == TallenorMakeupCategory.BoyMoustacheColor)
                    {
                        continue;
                    }
                    var item = items[i];
                    // Items the player has not gained get no button.
                    if(!Singleton<CupidLevelControl>.GetInstance().CheckItemIsGain(item.ID))
                        continue;
                    MakeupItemButton mButton = MakeupItemButton.Create(buttonPrefabPath, ItemGridGroup.transform);
                    // Only hair-color buttons hook the icon callback, which swaps in the sprite or
                    // material for the role's current hair.
                    if (category == TallenorMakeupCategory.BoyHairColor || category == TallenorMakeupCategory.GirlHairColor)
                    {
                        mButton.OnIconSetFinished += OnUIIconSetFinished;
                    }
                    mButton.InitInfo(item);
                    number++;
                    mButton.OnItemCLick = OnItemClick;
                    m_ButtonList.Add(mButton);
                    if (itemIndexs.Contains(item.m_Index))
                    {
                        m_MakeupControl.SetSelectButton(mButton);
                        isFirstIndex = false;
                    }
                    else
                    {
                        mButton.SetUnselected();
                    }
                }
            }
            // Created after the items, as the nail list's, so it is the last child in the grid.
            MakeupClearButton.CreateClearButton(ItemGridGroup.transform).SetData(category);
            // Each branch marks the worn color of the matching color category. It does so only
            // when some item of this category is worn; otherwise every color button is unselected.
            if (category == TallenorMakeupCategory.Beards)
            {
                itemIndexs = GetItemIndexs(TallenorMakeupCategory.BoyBeardColor);
                for (int i = 0; i < m_hairButtonList.Count; i++)
                {
                    if (itemIndexs.Contains(m_hairButtonList[i].MakeupItemData.m_Index)&& !isFirstIndex)
                    {
                        m_MakeupControl.SetSelectButton(m_hairButtonList[i]);
                    }
                    else
                    {
                        m_hairButtonList[i].SetUnselected();
                    }
                }
            }
            else if (category == TallenorMakeupCategory.Moustache)
            {
                itemIndexs = GetItemIndexs(TallenorMakeupCategory.BoyMoustacheColor);
                for (int i = 0; i < m_hairButtonList.Count; i++)
                {
                    if (itemIndexs.Contains(m_hairButtonList[i].MakeupItemData.m_Index) && !isFirstIndex)
                    {
                        m_MakeupControl.SetSelectButton(m_hairButtonList[i]);
                    }
                    else
                    {
                        m_hairButtonList[i].SetUnselected();
                    }
                }
            }
            else if (category == TallenorMakeupCategory.Hair_Boy)
            {
                itemIndexs = GetItemIndexs(TallenorMakeupCategory.BoyHairColor);
                for (int i = 0; i < m_hairButtonList.Count; i++)
                {
                    if (itemIndexs.Contains(m_hairButtonList[i].MakeupItemData.m_Index) && !isFirstIndex)
                    {
                        m_MakeupControl.SetSelectButton(m_hairButtonList[i]);
                    }
                    else
                    {
                        m_hairButtonList[i].SetUnselected();
                    }
                }
            }

            // Boy hair always shows the panel at x = 100. The InitHairColorByCategory call also
            // re-marks the worn color without checking isFirstIndex. Beards and moustaches show
            // the panel only when an item is worn.
            if (category == TallenorMakeupCategory.Hair_Boy)
            {
                InitHairColorByCategory(category);
                LeanTween.moveLocal(m_hairColorParent, new Vector3(100, 0f, 0f), 0.5f).setEaseInOutSine();
            }
            else if (category == TallenorMakeupCategory.Beards || category == TallenorMakeupCategory.Moustache)
            {
                if (isFirstIndex)
                {
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(218, 0f, 0f), 0.5f).setEaseInOutSine();
                }
                else
                {
                    InitHairColorByCategory(category);
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(100, 0f, 0f), 0.5f).setEaseInOutSine();
                }
            }
            else
            {
                LeanTween.moveLocal(m_hairColorParent, new Vector3(218, 0f, 0f), 0.5f).setEaseInOutSine().setOnComplete(() => { });

            }
        }

        private void InitHairColorByCategory(TallenorMakeupCategory category)
        {
            // Maps a main category to its color category. For example, Beards becomes
            // BoyBeardColor.
            TallenorMakeupCategory categoryColor = ExchagneCategory(category);
            var itemIndexs = GetItemIndexs(categoryColor);

            // Returns without changes when no color data exists for the mapped category.
            var colorData = (MakeupData as GameMakeupData).GetHairColorDataByGender(categoryColor);
            if (colorData == null)
                return;
            var colorItems = MakeupData.GetItemList(categoryColor);
            var colorButtonPrefabPath = colorData.m_ItemPrefabsPath;

            // The button count is fixed by the first category that fills the grid. For example, if
            // 8 colors come first, 8 buttons are made. A later category with 6 colors
            // re-initialises only the first 6, and the last 2 keep their old data.
            if (m_hairButtonList.Count == 0)
            {
                for (int i = 0; i < colorItems.Count; i++)
                {
                    var colorItem = colorItems[i];
                    MakeupItemButton colorMButton = MakeupItemButton.Create(colorButtonPrefabPath, ItemHairColor.transform);
                    m_hairButtonList.Add(colorMButton);
                }
            }
            for (int i = 0; i < m_hairButtonList.Count; i++)
            {
                MakeupItemButton colorMButton = m_hairButtonList[i];
                if (i < colorItems.Count)
                {
                    colorMButton.InitInfo(colorItems[i], categoryColor);
                    if (itemIndexs.Contains(colorItems[i].m_Index))
                    {
                        m_MakeupControl.SetSelectButton(colorMButton);
                    }
                    else
                    {
                        colorMButton.SetUnselected();
                    }                
                }
            }
        }

        /// <summary>
        /// Categories outside the four cases are returned unchanged, so color categories map to
        /// themselves.
        /// </summary>
        private TallenorMakeupCategory ExchagneCategory(TallenorMakeupCategory category)
        {
            switch (category)
            {
                case TallenorMakeupCategory.Hair:
                    return TallenorMakeupCategory.GirlHairColor;
                case TallenorMakeupCategory.Hair_Boy:
                    return TallenorMakeupCategory.BoyHairColor;
                case TallenorMakeupCategory.Beards:
                    return TallenorMakeupCategory.BoyBeardColor;
                case TallenorMakeupCategory.Moustache:
                    return TallenorMakeupCategory.BoyMoustacheColor;
                default:
                    return category;
            }           
        }

        /// <summary>
        /// Cache for OnUIIconSetFinished. The hair and color indexes are dress id segments kept as
        /// strings. _tSex is either "girl" or "boy".
        /// </summary>
        private bool _InitRoleHairColor = false;
        private string _tHairIndex;
        private string _tHairColorIndex;
        private string _tSex;

        private void OnUIIconSetFinished(Image pImage, TallenorMakeupItemData pData)
        {
            // Reads the role's hair id once per item list build, however many icons call back.
            InitRoleHairColor();

            switch (pData.Category)
            {
                case TallenorMakeupCategory.BoyHairColor:
                    {
                        // D3 pads only the int argument. The string _tHairIndex goes in as read.
                        // For example, m_Index 4 gives 005 as the last part.
                        string tResourcePath = string.Format("sprite/boy_haircolor/hair_color_{0:D3}_{1:D3}", _tHairIndex, pData.m_Index + 1);
                        TallenorSprite.SetSprite(pImage, tResourcePath, true);
                    }
                    break;
                case TallenorMakeupCategory.GirlHairColor:
                    {
                        // For girls, the image keeps its sprite and gets a material loaded from a
                        // path that repeats the sex string twice.
                        string tResourcePath = string.Format("sprite/{0}_haircolor/{0}_hair_{1:D3}_mat_001_color_{2:D3}", _tSex, _tHairIndex, pData.m_Index + 1);
                        Material tMaterial = Resources.Load<Material>(tResourcePath);
                        pImage.material = tMaterial;
                    }
                    break;
            }
        }

        private void InitRoleHairColor()
        {
            if (_InitRoleHairColor)
                return;
            _InitRoleHairColor = true;
            var entity = roleControl.CurRole;
            List<string> roleIdlist = entity.Dress.GetAllDressIds();
            // Takes the first dress id containing "_hair_" and splits it on underscores. For
            // example, a_hair_3_7 gives hair index "3" and color index "7". A role is expected to
            // wear such an id.
            string roleData = roleIdlist.Find(item => { return item.Contains("_hair_"); });
            _tHairIndex = roleData.Split('_')[2];
            _tHairColorIndex = roleData.Split('_')[3];
            _tSex = gameGlobalData.CurRoleIsGirl ? "girl" : "boy";
        }

        public MakeupItemButton GetItemButton(TallenorMakeupCategory category, int textureIndex)
		{
			// Returns null unless the asked category is the one on screen. It then matches by
			// m_Index, not by grid position.
			if(m_CurCategoryButton.CategoryData.Category != category)
				return null;
			foreach(var button in m_ButtonList)
			{
				if(button.MakeupItemData.m_Index == textureIndex)
					return button;
			}
			return null;
		}

        public MakeupItemButton GetHairColorButton(TallenorMakeupCategory category, int textureIndex)
        {
            // Only the two hair color categories are served. The match is by m_Index among the
            // reused color buttons.
            if (category != TallenorMakeupCategory.BoyHairColor && category != TallenorMakeupCategory.GirlHairColor)
            {
                return null;
            }
            for (int i = 0; i < m_hairButtonList.Count; i++)
            {
                if (m_hairButtonList[i].MakeupItemData.m_Index == textureIndex)
                {
                    return m_hairButtonList[i];
                }
            }
            return null;
        }

        //获取某个类型的化妆品，正在使用的列表
        public List<int> GetItemIndexs(TallenorMakeupCategory category)
        {
            // A texture index other than -1 from MakeupRoleData wins and is returned alone.
            // Otherwise the worn dress ids of the mapped dress category are parsed. A null mapping
            // gives an empty list.
            var list = new List<int>();

			int temp = MakeupRoleData.Instance.GetTextureIndex(category);
			if(temp != -1)
			{
				list.Add(temp);
				return list;
			}

            string dressCate = GameMakeupData.MakeupCategory2DressUpCategory(category);
            if (dressCate != null)
            {
                var tempList = roleControl.CurRole.Dress.GetDressIdsByCategory(dressCate);
                if (tempList.Count > 0)
                {
                    foreach (var item in tempList)
                    {
                        int index;
                        var s = item.Split('_');
						if(category ==  TallenorMakeupCategory.BoyHat || category ==  TallenorMakeupCategory.GirlHat)
						{
							// Hats use 4 per group. For example, segments 2 and 3 give (2-1)*4 + 3
							// - 1 = 6.
							int groupIndex = int.Parse(s [2]);
							int innerIndex = int.Parse(s [3]);
							index = (groupIndex - 1) * 4 + innerIndex - 1;
						}
						else if(category == TallenorMakeupCategory.Hair)
						{
							// Hair keeps segment 2 as it is. Other categories subtract one, so
							// segment 5 becomes index 4.
							index = int.Parse(s [2]);
						}
                        else
                        {
                            index = int.Parse(s[2]);
                            index--;
                        }


                        list.Add(index);
                    }
                }
            }
            return list;
        }

		public void SetAccessaryEnable(TallenorMakeupCategory category)
		{
			List<int> tIndexs;
			// Any category other than the two accessory ones is ignored.
			switch(category)
			{
			case TallenorMakeupCategory.Accessories:
			case TallenorMakeupCategory.Accessories_Boy:
				tIndexs = GetItemIndexs(category);
				m_ButtonList.ForEach(item =>
				{
					// Matches by m_Index, not by position in the grid.
					if (tIndexs.Contains(item.MakeupItemData.m_Index))
					{
						item.SetSelected();
					}
					else
					{
						item.SetUnselected();
					}
				});
				break;
			}
		}

        void ReFreshRv()
        {
            Debug.LogError("ReFreshRv");
            // Counts the locked category buttons. When exactly one is locked, every category
            // button is unlocked. With none or more than one locked, nothing changes.
            int tShowedCateCount = 0;
            for (int i = 0; i < _CategoryButtonList.Count; i++)
            {
                if (_CategoryButtonList[i].IsLocked())
                {
                    tShowedCateCount++;
                }
            }
            if (tShowedCateCount == 1)
            {
                for (int i = 0; i < _CategoryButtonList.Count; i++)
                {
                    _CategoryButtonList[i].UnLockCategory();
                }
            }
        }

    }
}
