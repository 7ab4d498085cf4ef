/*
 * Drives the hair-salon panel. Init builds category buttons only for the girl hair-color, hair and
 * accessories categories, then dispatches a click for the first one so the item grid fills. A
 * category click slides the old item grid away in a coroutine and rebuilds it with buttons for
 * gained items, marking the ones the role already wears through m_HairSalonControl. A second list
 * of hair-color buttons is created on first need, then reused and refilled per category, and its
 * panel is slid to one of two x positions. Worn indexes come from MakeupRoleData when it holds a
 * value, and otherwise from parsing the role's dress ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class HairSalonUIControl : GameView
    {
        /// <summary>
        /// Receives the chosen category data and is told which buttons to mark selected; this view
        /// only clears selections itself, except in SetAccessaryEnable.
        /// </summary>
        [SerializeField] private HairSalonNewControl m_HairSalonControl;

        [Inject] public MakeupCategoryClickSignal     categoryClickSignal { get; set; }
        [Inject] public MakeupItemClickSignal         makeupItemClickSignal { get; set; }
        [Inject] public ITallenorMakeupData               MakeupData { get; set; }
        [Inject] public GameGlobalData                gameGlobalData { get; set; }
        [Inject] public CocoRoleControl               roleControl { get; set; }
        [Inject] public UpdateRvStatusSignal          refreshRvSignal { get; set; }
        [Inject] public CocoStoreUpdateStateSignal updateStateSignal { get; set; }

        /// <summary>
        /// The category button now shown. OnCategoryClick compares against it to ignore repeat
        /// clicks, and GetItemButton dereferences it, so that method needs at least one category
        /// click to have happened first.
        /// </summary>
        private MakeupCategoryButton _curCategoryButton;
        [SerializeField] private GridLayoutGroup     CategotyGridGroup; //女孩非女孩坐标不同
        [SerializeField] private GridLayoutGroup     ItemGridGroup;
        [SerializeField] private GridLayoutGroup     ItemHairColor;
        /// <summary>
        /// Panel holding the hair-color buttons: it is tweened to local x 100 when a color choice
        /// applies to the current category, and to x 218 when it does not.
        /// </summary>
        [SerializeField] private GameObject          m_hairColorParent;
        [SerializeField] private BgSwitch            m_switch;
        [SerializeField] private ScrollRect          ItemScrollRect;
        public List<MakeupItemButton> ButtonList
        {
            get { return m_ButtonList; }
        }
        /// <summary>
        /// Assigned in InitCategories, so it stays null until Init has run; ReFreshRv iterates it.
        /// </summary>
        private List<MakeupCategoryButton> _CategoryButtonList;

        public List<MakeupCategoryButton> CategoryButtonList
        {
            get { return _CategoryButtonList; }
        }

        /// <summary>
        /// Item buttons of the current category, cleared and refilled by InitCategoryItems and read
        /// by OnItemClick, GetItemButton and SetAccessaryEnable.
        /// </summary>
        private List<MakeupItemButton> m_ButtonList = new List<MakeupItemButton>();
        /// <summary>
        /// Color buttons under ItemHairColor. They are created only while this list is empty, so
        /// its length is fixed by the first color category loaded, and later categories reuse the
        /// same buttons.
        /// </summary>
        private List<MakeupItemButton> m_hairButtonList = new List<MakeupItemButton>(); //存放
        /// <summary>
        /// Set at the end of OnCategoryClick and read by OnItemClick to decide whether the color
        /// panel moves.
        /// </summary>
        private TallenorMakeupCategory    m_curCategory;

        /// <summary>
        /// Both refreshRvSignal and updateStateSignal lead to ReFreshRv, so either one can unlock
        /// categories.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();
            categoryClickSignal.AddListener(OnCategoryClick);
            makeupItemClickSignal.AddListener(OnItemClickSignal);
            refreshRvSignal.AddListener(ReFreshRv);
            updateStateSignal.AddListener(ReFreshRv);
        }

        /// <summary>
        /// Listeners are detached before the base call, mirroring AddListeners where the base call
        /// comes first.
        /// </summary>
        protected override void RemoveListeners()
        {
            categoryClickSignal.RemoveListener(OnCategoryClick);
            makeupItemClickSignal.RemoveListener(OnItemClickSignal);
            refreshRvSignal.RemoveListener(ReFreshRv);
            updateStateSignal.RemoveListener(ReFreshRv);
            base.RemoveListeners();
        }

        /// <summary>
        /// Must run before anything that reads _CategoryButtonList. On a device where IsIphoneX is
        /// true, the parent of the category grid is lowered by 30 local units before the buttons
        /// are built.
        /// </summary>
        public void Init()
        {
            if (GameGlobalData.IsIphoneX())
            {
                var tPos = CategotyGridGroup.transform.parent.localPosition;
                tPos.y -= 30;
                CategotyGridGroup.transform.parent.localPosition = tPos;
            }

            InitCategories();
            if (m_switch != null)
            {
                m_switch.Switch();
            }
        }

        /// <summary>
        /// Places and sizes the category grid by the role's gender, then creates buttons for the
        /// three allowed categories in list order. The first created button is sent through
        /// categoryClickSignal rather than to OnCategoryClick directly, so every listener of that
        /// signal sees the initial selection.
        /// </summary>
        private void InitCategories()
        {
            List<TallenorMakeupCategoryData> categoryList = MakeupData.GetCategoryList();
            MakeupCategoryButton         firstButton  = null;
            _CategoryButtonList = new List<MakeupCategoryButton>();

            if (gameGlobalData.CurRoleIsGirl)
            {
                CategotyGridGroup.gameObject.transform.localPosition = new Vector3(-33.7f, -32f, 0f);
                CategotyGridGroup.cellSize                           = new Vector2(200, 140);
            }
            else
            {
                CategotyGridGroup.gameObject.transform.localPosition = new Vector3(-43.7f, -81.84f, 0f);
                CategotyGridGroup.cellSize                           = new Vector2(200, 143);
            }

            // The first list entry is read before the loop, so the category list must not be
            // empty.
            var checkIndexCats = categoryList[0].Category;
            var gain           = CupidLevelControl.GetInstance().GetNewMakeUpCategory(ref checkIndexCats);
            for (int i = 0; i < categoryList.Count; i++)
            {
                TallenorMakeupCategoryData categoryData = categoryList[i];
                if (categoryData.Category == TallenorMakeupCategory.None) continue;
                
                // Any category other than girl hair color, hair and accessories gets no button;
                // for example, a Beards entry is skipped here.
                if (categoryData.Category != TallenorMakeupCategory.GirlHairColor &&
                    categoryData.Category != TallenorMakeupCategory.Hair &&
                    categoryData.Category != TallenorMakeupCategory.Accessories)
                {
                    continue;
                }
                
                var bt = MakeupCategoryButton.Create(categoryList[i], CategotyGridGroup.transform);
                bt.ClickCategory = OnCategoryCLick;
                _CategoryButtonList.Add(bt);
                if (firstButton == null)
                {
                    firstButton = bt;
                }

                var lockCategory = GameMakeupData.MakeupRVCategory(categoryData.Category);
                // Every created button is initialised as unlocked.
                bt.InitLockState(false);
            }

            if (firstButton != null)
            {
                categoryClickSignal.Dispatch(firstButton);
            }
        }

        private void OnCategoryCLick(TallenorMakeupCategory category)
        {
        }

        /// <summary>
        /// Beard or moustache item clicks can change what is worn, so the matching color buttons
        /// are refreshed to reselect the color that goes with the new state.
        /// </summary>
        void OnItemClickSignal(MakeupItemButton button)
        {
            if (button.MakeupItemData.Category == TallenorMakeupCategory.Beards ||
                button.MakeupItemData.Category == TallenorMakeupCategory.Moustache)
            {
                InitHairColorByCategory(button.MakeupItemData.Category);
            }
        }

        /// <summary>
        /// The order matters. The color panel is refreshed first, then the current button is
        /// stored, and the grid rebuild starts as a coroutine. Because that coroutine waits 0.3
        /// seconds before building items, m_curCategory is already updated by the time the new
        /// buttons exist.
        /// </summary>
        private void OnCategoryClick(MakeupCategoryButton pButton)
        {
            if (_curCategoryButton == pButton)
            {
                return;
            }

            InitHairColorByCategory(pButton.CategoryData.Category);
            _curCategoryButton = pButton;
            StartCoroutine(UpdateItemList(pButton.CategoryData));
            m_HairSalonControl.SetCategoryData(pButton.CategoryData);
            m_curCategory = pButton.CategoryData.Category;
        }

        /// <summary>
        /// Only for beards, boy hair and moustache. If no button in m_ButtonList is Seleted after
        /// the click, the color panel goes to x 218; if one is, it goes to x 100.
        /// </summary>
        void OnItemClick() //点击选中道具后的逻辑
        {
            if (m_curCategory == TallenorMakeupCategory.Beards || m_curCategory == TallenorMakeupCategory.Hair_Boy ||
                m_curCategory == TallenorMakeupCategory.Moustache)
            {
                bool a = true;
                //判断当前有没有道具是选中状态的
                for (int i = 0; i < m_ButtonList.Count; i++)
                {
                    if (m_ButtonList[i].Seleted)
                    {
                        a = false;
                        break;
                    }
                }

                if (a)
                {
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(218f, 0f, 0f), 0.5f).setEaseInOutSine();
                }
                else
                {
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(100f, 0f, 0f), 0.5f).setEaseInOutSine();
                }
            }
        }

        /// <summary>
        /// Touch is turned off for the whole swap. The grid slides to local y -768 over 0.3 seconds
        /// and the wait matches that tween. Old children are removed before new buttons are
        /// created, and touch is turned back on one frame after the build.
        /// </summary>
        private IEnumerator UpdateItemList(TallenorMakeupCategoryData data)
        {
            CocoMainController.Instance.TouchEnable = false;
            CCAction.MoveLocalY(ItemGridGroup.gameObject, -768, 0.3f);
            yield return new WaitForSeconds(0.3f);
            ItemGridGroup.transform.RemoveAllChildren();
            InitCategoryItems(data.Category);
            yield return new WaitForEndOfFrame();
            CocoMainController.Instance.TouchEnable = true;
        }

        /// <summary>
        /// Resets _InitRoleHairColor so the first icon callback of this build re-reads the role's
        /// hair dress id. Beard and moustache color entries and items not gained are skipped. Each
        /// remaining item is selected through m_HairSalonControl if its m_Index is among the worn
        /// indexes, or else unselected. Example: in Beards, if the role wears beard index 2, that
        /// button is selected, tCanShowHairColor turns false, the beard-color buttons are matched
        /// and the panel moves to x 100.
        /// </summary>
        void InitCategoryItems(TallenorMakeupCategory category)
        {
            _InitRoleHairColor = false;
            ItemGridGroup.SetInfo(GameMakeupData.GetGridInfo(category));
            List<TallenorMakeupItemData> tItemList = MakeupData.GetItemList(category);
            string                   tItemPath = MakeupData.GetCategoryData(category).m_ItemPrefabsPath;
            List<int>                tIndexs   = GetItemIndexs(category);
            m_ButtonList.Clear();

            // Stays true while no listed item is worn, and turns false as soon as one worn item is
            // found.
            bool tCanShowHairColor = true;
            if (tItemList != null)
            {
                for (int i = 0; i < tItemList.Count; i++)
                {
                    if (tItemList[i].Category == TallenorMakeupCategory.BoyBeardColor ||
                        tItemList[i].Category == TallenorMakeupCategory.BoyMoustacheColor)
                    {
                        continue;
                    }

                    TallenorMakeupItemData tItemData = tItemList[i];
                    if (!CupidLevelControl.GetInstance().CheckItemIsGain(tItemData.ID))
                    {
                        continue;
                    }
                    
                    MakeupItemButton tItem = MakeupItemButton.Create(tItemPath, ItemGridGroup.transform);
                    // Only hair-color buttons get the icon callback, which loads the role-specific
                    // sprite or material for them.
                    if (category == TallenorMakeupCategory.BoyHairColor || category == TallenorMakeupCategory.GirlHairColor)
                    {
                        tItem.OnIconSetFinished += OnUIIconSetFinished;
                    }

                    tItem.InitInfo(tItemData);
                    tItem.OnItemCLick = OnItemClick;
                    m_ButtonList.Add(tItem);
                    // For accessories, indexes are matched within each item's own subcategory:
                    // GirlHat, GirlNecklace, GirlEarring or Accessories. An item of any other
                    // subcategory is neither selected nor unselected here.
                    if (category == TallenorMakeupCategory.Accessories)
                    {
                        if (tItem.MakeupItemData.Category == TallenorMakeupCategory.GirlHat)
                        {
                            List<int> tTempIndexes = GetItemIndexs(TallenorMakeupCategory.GirlHat);
                            if (tTempIndexes.Contains(tItemData.m_Index))
                            {
                                m_HairSalonControl.SetSelectButton(tItem);
                                tCanShowHairColor = false;
                            }
                            else
                            {
                                tItem.SetUnselected();
                            }
                        }
                        else if (tItem.MakeupItemData.Category == TallenorMakeupCategory.GirlNecklace)
                        {
                            List<int> tTempIndexes = GetItemIndexs(TallenorMakeupCategory.GirlNecklace);
                            if (tTempIndexes.Contains(tItemData.m_Index))
                            {
                                m_HairSalonControl.SetSelectButton(tItem);
                                tCanShowHairColor = false;
                            }
                            else
                            {
                                tItem.SetUnselected();
                            }
                        }
                        else if (tItem.MakeupItemData.Category == TallenorMakeupCategory.GirlEarring)
                        {
                            List<int> tTempIndexes = GetItemIndexs(TallenorMakeupCategory.GirlEarring);
                            if (tTempIndexes.Contains(tItemData.m_Index))
                            {
                                m_HairSalonControl.SetSelectButton(tItem);
                                tCanShowHairColor = false;
                            }
                            else
                            {
                                tItem.SetUnselected();
                            }
                        }
                        else if (tItem.MakeupItemData.Category == TallenorMakeupCategory.Accessories)
                        {
                            List<int> tTempIndexes = GetItemIndexs(TallenorMakeupCategory.Accessories);
                            if (tTempIndexes.Contains(tItemData.m_Index))
                            {
                                m_HairSalonControl.SetSelectButton(tItem);
                                tCanShowHairColor = false;
                            }
                            else
                            {
                                tItem.SetUnselected();
                            }
                        }
                    }
                    else if (tIndexs.Contains(tItemData.m_Index))
                    {
                        m_HairSalonControl.SetSelectButton(tItem);
                        tCanShowHairColor = false;
                    }
                    else
                    {
                        tItem.SetUnselected();
                    }
                }
            }

            if (category == TallenorMakeupCategory.Beards) //胡子
            {
                // Color buttons are matched against the worn beard-color indexes, but only when a
                // beard item is worn; otherwise every color button is unselected.
                tIndexs = GetItemIndexs(TallenorMakeupCategory.BoyBeardColor);
                for (int j = 0; j < m_hairButtonList.Count; j++)
                {
                    if (tIndexs.Contains(m_hairButtonList[j].MakeupItemData.m_Index) && !tCanShowHairColor)
                    {
                        m_HairSalonControl.SetSelectButton(m_hairButtonList[j]);
                    }
                    else
                    {
                        m_hairButtonList[j].SetUnselected();
                    }
                }
            }
            else if (category == TallenorMakeupCategory.Moustache) //小胡子
            {
                tIndexs = GetItemIndexs(TallenorMakeupCategory.BoyMoustacheColor);
                for (int j = 0; j < m_hairButtonList.Count; j++)
                {
                    if (tIndexs.Contains(m_hairButtonList[j].MakeupItemData.m_Index) && !tCanShowHairColor)
                    {
                        m_HairSalonControl.SetSelectButton(m_hairButtonList[j]);
                    }
                    else
                    {
                        m_hairButtonList[j].SetUnselected();
                    }
                }
            }
            else if (category == TallenorMakeupCategory.Hair_Boy) //男头发
            {
                tIndexs = GetItemIndexs(TallenorMakeupCategory.BoyHairColor);
                for (int j = 0; j < m_hairButtonList.Count; j++)
                {
                    if (tIndexs.Contains(m_hairButtonList[j].MakeupItemData.m_Index) && !tCanShowHairColor)
                    {
                        m_HairSalonControl.SetSelectButton(m_hairButtonList[j]);
                    }
                    else
                    {
                        m_hairButtonList[j].SetUnselected();
                    }
                }
            }

            // Boy hair always refreshes and shows the color panel. Beards and moustache show it
            // only when one of their items is worn. Every other category moves it to x 218.
            if (category == TallenorMakeupCategory.Hair_Boy)
            {
                InitHairColorByCategory(category);
                LeanTween.moveLocal(m_hairColorParent, new Vector3(100f, 0f, 0f), 0.5f).setEaseInOutSine();
            }
            else if (category == TallenorMakeupCategory.Beards || category == TallenorMakeupCategory.Moustache)
            {
                // 没有戴着胡子时不显示 胡子颜色选择面板
                if (tCanShowHairColor)
                {
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(218f, 0f, 0f), 0.5f).setEaseInOutSine();
                }
                else
                {
                    InitHairColorByCategory(category);
                    LeanTween.moveLocal(m_hairColorParent, new Vector3(100f, 0f, 0f), 0.5f).setEaseInOutSine();
                }
            }
            else
            {
                LeanTween.moveLocal(m_hairColorParent, new Vector3(218f, 0f, 0f), 0.5f).setEaseInOutSine()
                    .setOnComplete(() => { });
            }
        }

        /// <summary>
        /// Maps the body part to its color category and gets the gender-specific category data,
        /// returning early if there is none. Only buttons whose position is below the item count
        /// are refilled and reselected. Example: if eight buttons were first created and a later
        /// category has six colors, the last two keep their earlier data; with ten colors, only the
        /// first eight are shown.
        /// </summary>
        void InitHairColorByCategory(TallenorMakeupCategory category)
        {
            var                      _category  = ExchagneCategory(category);
            List<int>                tIndexList = GetItemIndexs(_category);
            TallenorMakeupCategoryData   tData      = ((GameMakeupData)MakeupData).GetHairColorDataByGender(_category);
            if (tData == null)
            {
                return;
            }

            List<TallenorMakeupItemData> tItemList = MakeupData.GetItemList(_category);
            string                   tItemPath = tData.m_ItemPrefabsPath;
            if (m_hairButtonList.Count == 0)
            {
                for (int i = 0; i < tItemList.Count; i++)
                {
                    MakeupItemButton   tItem     = MakeupItemButton.Create(tItemPath, ItemHairColor.transform);
                    m_hairButtonList.Add(tItem);
                }
            }

            for (int i = 0; i < m_hairButtonList.Count; i++)
            {
                var                tItem = m_hairButtonList[i];
                TallenorMakeupItemData _data;
                if (i < tItemList.Count)
                {
                    _data = tItemList[i];
                    tItem.InitInfo(_data, _category);
                    if (tIndexList.Contains(_data.m_Index))
                    {
                        m_HairSalonControl.SetSelectButton(tItem);
                    }
                    else
                    {
                        tItem.SetUnselected();
                    }
                }
            }
        }

        /// <summary>
        /// Hair, boy hair, beards and moustache map to their color categories; any other value,
        /// such as GirlHairColor, is returned unchanged.
        /// </summary>
        TallenorMakeupCategory ExchagneCategory(TallenorMakeupCategory category)
        {
            switch (category)
            {
                case TallenorMakeupCategory.Hair:
                    return TallenorMakeupCategory.GirlHairColor; //女孩头发
                case TallenorMakeupCategory.Hair_Boy:
                    return TallenorMakeupCategory.BoyHairColor; //男孩头发
                case TallenorMakeupCategory.Beards:
                    return TallenorMakeupCategory.BoyBeardColor; //胡子
                case TallenorMakeupCategory.Moustache:
                    return TallenorMakeupCategory.BoyMoustacheColor; //小胡子
            }

            return category;
        }

        /// <summary>
        /// Makes InitRoleHairColor parse the dress ids once per InitCategoryItems call instead of
        /// once per icon.
        /// </summary>
        private bool _InitRoleHairColor;

        /// <summary>
        /// Runs after each hair-color icon is set. For boy hair color, the sprite path takes the
        /// hair index as parsed and the color number m_Index + 1 padded to three digits, so m_Index
        /// 4 becomes 005. For girl hair color, a material is loaded from a path built from the sex,
        /// the hair index and the color number. Other categories get nothing beyond
        /// InitRoleHairColor.
        /// </summary>
        private void OnUIIconSetFinished(Image pImage, TallenorMakeupItemData pData)
        {
            InitRoleHairColor();
            switch (pData.Category)
            {
                case TallenorMakeupCategory.BoyHairColor:
                {
                    string tPath = string.Format("sprite/boy_haircolor/hair_color_{0:D3}_{1:D3}", _tHairIndex,
                        (pData.m_Index + 1));
                    TallenorSprite.SetSprite(pImage, tPath, true);
                    break;
                }
                case TallenorMakeupCategory.GirlHairColor:
                {
                    string tPath = string.Format("sprite/{0}_haircolor/{0}_hair_{1:D3}_mat_001_color_{2:D3}", _tSex,
                        _tHairIndex, (pData.m_Index + 1));
                    Material tMaterial = Resources.Load<Material>(tPath);
                    pImage.material = tMaterial;
                    break;
                }
            }
        }

        private string _tHairIndex;
        private string _tHairColorIndex;
        private string _tSex;

        /// <summary>
        /// Takes the first dress id containing "_hair_" and splits it on underscores, keeping the
        /// third and fourth parts. For example, "x_hair_003_002" gives hair "003" and color "002".
        /// A role with no such id leaves tDressId null, and an id with fewer than four parts
        /// throws.
        /// </summary>
        private void InitRoleHairColor()
        {
            if (_InitRoleHairColor)
            {
                return;
            }

            _InitRoleHairColor = true;
            CocoRoleEntity tRoleEntity = roleControl.CurRole;
            List<string>   tDressIds   = tRoleEntity.Dress.GetAllDressIds();
            string         tDressId    = tDressIds.Find(item => item.Contains("_hair_"));
            _tHairIndex   = tDressId.Split('_')[2];
            _tHairColorIndex = tDressId.Split('_')[3];
            _tSex            = gameGlobalData.CurRoleIsGirl ? "girl" : "boy";
        }

        /// <summary>
        /// Returns null when the asked category is not the one shown. Otherwise it returns the
        /// first button whose m_Index equals textureIndex, or null if none does.
        /// </summary>
        public MakeupItemButton GetItemButton(TallenorMakeupCategory category, int textureIndex)
        {
            if (_curCategoryButton.CategoryData.Category != category)
            {
                return null;
            }

            foreach (MakeupItemButton item in m_ButtonList)
            {
                if (item.MakeupItemData.m_Index == textureIndex)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Only boy and girl hair color are searched, so a beard or moustache color request returns
        /// null.
        /// </summary>
        public MakeupItemButton GetHairColorButton(TallenorMakeupCategory category, int textureIndex)
        {
            if (category == TallenorMakeupCategory.BoyHairColor || category == TallenorMakeupCategory.GirlHairColor)
            {
                for (int i = 0; i < m_hairButtonList.Count; i++)
                {
                    if (m_hairButtonList[i].MakeupItemData.m_Index == textureIndex)
                    {
                        return m_hairButtonList[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A recorded value in MakeupRoleData wins and is returned alone. Otherwise the category is
        /// mapped to a dress-up category, and each dress id in it is parsed into an index; a
        /// category with no mapping gives an empty list. Hair uses the third part as it is. Every
        /// other category except BoyHat subtracts one from it, so "a_b_3" gives 2. A non-numeric
        /// part makes int.Parse throw.
        /// </summary>
        public List<int> GetItemIndexs(TallenorMakeupCategory category)
        {
            List<int> tIndexs = new List<int>();
            var       t       = MakeupRoleData.Instance.GetTextureIndex(category);
            if (t != -1)
            {
                tIndexs.Add(t);
                return tIndexs;
            }

            string tCategory = GameMakeupData.MakeupCategory2DressUpCategory(category);
            if (tCategory != null)
            {
                List<string> tList = roleControl.CurRole.Dress.GetDressIdsByCategory(tCategory);
                if (tList.Count > 0)
                {
                    int                 tIndex;
                    int                 tType, tColorIndex;
                    string[]            tStrArray;
                    IEnumerator<string> tEnumerator = tList.GetEnumerator();
                    while (tEnumerator.MoveNext())
                    {
                        tStrArray = tEnumerator.Current.Split('_');
                        //cupid_hat_1_1 1号帽子 1号颜色
                        if (category == TallenorMakeupCategory.BoyHat)
                        {
                            tType       = int.Parse(tStrArray[2]);
                            tColorIndex = int.Parse(tStrArray[3]);
                            // Four colors per hat type: type 2 with color 3 gives (2-1)*4+3-1 = 6,
                            // and type 1 with color 1 gives 0.
                            tIndex      = (tType - 1) * 4 + tColorIndex - 1;
                        }
                        else if (category == TallenorMakeupCategory.Hair)
                        {
                            tIndex = int.Parse(tStrArray[2]);
                        }
                        else
                        {
                            tIndex = int.Parse(tStrArray[2]);
                            tIndex--;
                        }

                        tIndexs.Add(tIndex);
                    }
                }
            }

            return tIndexs;
        }

        /// <summary>
        /// Acts only for Accessories_Boy and does nothing for any other category. Buttons are
        /// matched by their sibling position under the grid rather than by m_Index, and they are
        /// selected or unselected directly, without going through m_HairSalonControl.
        /// </summary>
        public void SetAccessaryEnable(TallenorMakeupCategory category)
        {
            if (category == TallenorMakeupCategory.Accessories_Boy)
            {
                List<int> tIndexs = GetItemIndexs(category);
                m_ButtonList.ForEach(item =>
                {
                    if (tIndexs.Contains(item.transform.GetSiblingIndex()))
                    {
                        item.SetSelected();
                    }
                    else
                    {
                        item.SetUnselected();
                    }
                });
            }
        }

        /// <summary>
        /// Counts locked category buttons and unlocks all of them only when exactly one is locked;
        /// with zero or two or more locked, nothing changes.
        /// </summary>
        void ReFreshRv()
        {
            Debug.LogError("ReFreshRv");
            var count = 0;
            for (int i = 0; i < _CategoryButtonList.Count; i++)
            {
                if (_CategoryButtonList[i].IsLocked())
                {
                    count++;
                }
            }

            if (count == 1)
            {
                for (int i = 0; i < _CategoryButtonList.Count; i++)
                {
                    _CategoryButtonList[i].UnLockCategory();
                }
            }
        }
    }
}
