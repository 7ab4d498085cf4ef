/*
 * Drives the nail-salon screen: it builds the category buttons, refills the item scroll whenever a
 * category is picked, and tweens the main camera between far, near, work and per-finger anchors.
 * Start must run before Init, which stores the role and nail control and starts category loading;
 * that load auto-selects Shape, which reloads the items, moves the camera and starts the hand
 * guide. The button state (Hand, Guide, Finger), the hand state (open or closed) and the camera
 * anchor last targeted are shared by the state button, tap, camera and photo methods. While a long
 * camera tween runs, m_CameraInMove is set and m_UICollider enabled, and most such paths also
 * switch off global touch. A repeating guide coroutine points a hand at the item button nearest
 * AbsPos; it is stopped on finger down and restarted on finger up.
 */
using System.Collections;
using ZenmeNia;
using Game;
using System.Collections.Generic;
using TabTale;
using UnityEngine;

/// <summary>
/// 美甲UI控制.
/// </summary>
public class NailUIControl : GameView
{
    /// <summary>
    /// Switched on when a long camera tween starts and off in its completion callback, so its
    /// active state follows m_CameraInMove; Init starts it switched off.
    /// </summary>
    [SerializeField]
    private GameObject m_UICollider;
    [SerializeField]
    private CocoScrollControl m_CategoryScroll;
    [SerializeField]
    private CocoScrollControl m_ItemScroll;
    /// <summary>
    /// Camera anchors whose world position and euler angles are tween targets: far is used for
    /// Bracelets and the photo move, near for the other categories, and work while an item is in
    /// use.
    /// </summary>
    [SerializeField]
    private Transform m_CameraFar;
    [SerializeField]
    private Transform m_CameraNear;
    [SerializeField]
    private Transform m_CameraWork;
    /// <summary>
    /// Indexed with finger.index - 1 in OnTapGesture, so finger indices are 1-based and the array
    /// needs an entry for every finger collider index.
    /// </summary>
    [SerializeField]
    private Transform[] m_FingerNearTrans;

    /// <summary>
    /// Bound to the HideGuide(FingerDownEvent) overload in AddListeners, so a finger down stops the
    /// hand guide.
    /// </summary>
    [Inject]
    public DownEventSignal m_DownSingal
    {
        get;
        set;
    }

    /// <summary>
    /// Bound to the ShowGuide(FingerUpEvent) overload, which restarts the guide only when no guide
    /// coroutine is running.
    /// </summary>
    [Inject]
    public UpEventSignal m_UpEventSingal
    {
        get;
        set;
    }
    /// <summary>
    /// 当前类型选中按钮.
    /// </summary>
    private NailCategoryButton m_SelectedCategoryButton;
    /// <summary>
    /// 指引控制器.
    /// </summary>
    private NailGuideControl m_GuideControl;
    /// <summary>
    /// 记录使用过的物品.
    /// </summary>
    private List<string> m_UsedHistory;
    /// <summary>
    /// 角色实体.
    /// </summary>
    private CocoRoleEntity m_Role;
    /// <summary>
    /// 美甲控制.
    /// </summary>
    private CCNailControl m_NailControl;
    /// <summary>
    /// 状态按钮.
    /// </summary>
    [SerializeField]
    private NailStateButton m_StateButton;
    /// <summary>
    /// 当前状态.
    /// </summary>
    private NailButtonState m_State = NailButtonState.Hand;
    /// <summary>
    /// 是否可以点击.
    /// </summary>
    private bool m_TapEnable;
    /// <summary>
    /// 相机是否在移动中.
    /// </summary>
    private bool m_CameraInMove;
    /// <summary>
    /// 相机的状态Transform.
    /// </summary>
    private Transform m_CameraState;
    /// <summary>
    /// 指甲状态.
    /// </summary>
    private NailHandState m_HandState;
    /// <summary>
    /// 移到指定指甲的次数.
    /// </summary>
    private int m_MoveInCount;
    /// <summary>
    /// 引导开始的道具.
    /// </summary>
    private NailItemButton m_GuideStartButton;

    /// <summary>
    /// 添加监听回调.
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        this.tapGestureSignal.AddListener(OnTapGesture);

        // A finger down clears the guide handle, so the next finger up can start the guide again
        // with its 5 second delay.
        m_DownSingal.AddListener(HideGuide);
        m_UpEventSingal.AddListener(ShowGuide);
    }

    [Inject]
    public TapGestureSignal tapGestureSignal
    {
        get;
        set;
    }
    /// <summary>
    /// 移除监听回调.
    /// </summary>
    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        this.tapGestureSignal.RemoveListener(OnTapGesture);

        // m_Role stays null until Init runs, so the unsubscribe is guarded.
        if (m_Role != null)
        {
            m_Role.Animation.m_OnFinishAnimation -= OnAnimPlayOver;
        }

        m_DownSingal.RemoveListener(HideGuide);
        m_UpEventSingal.RemoveListener(ShowGuide);
    }

    protected override void Start()
    {
        base.Start();
        // -1 in the shared model means no finger is selected; OnTapGesture stores the 1-based
        // finger index there.
        recordStateModel.CurSelectFinger = -1;
        m_StateButton.onStateClick = OnStateClick;
        // The camera is treated as already being at the near anchor, so the first Shape selection
        // with the hand closed calls back at once instead of tweening.
        m_CameraState = m_CameraNear;
    }

    /// <summary>
    /// 初始化.
    /// </summary>
    /// <param name="role">角色.</param>
    /// <param name="nailControl">角色美甲控制.</param>
    public void Init(CocoRoleEntity role, CCNailControl nailControl)
    {
        //指引控制器.
        m_GuideControl = GetComponentInChildren<NailGuideControl>();
        //使用工具历史记录.
        m_UsedHistory = new List<string>();
        m_Role = role;
        m_NailControl = nailControl;
        //初始化类型UI.
        InitUICategory();
        // Resets to a closed hand in Hand state, with the state button showing Finger as the next
        // action.
        m_State = NailButtonState.Hand;
        m_HandState = NailHandState.Close;
        m_NailControl.SetHandState(NailHandState.Close);
        m_StateButton.SetState(NailButtonState.Finger);
        m_StateButton.gameObject.SetActive(true);
        m_StateButton.SetState(NailButtonState.Finger);

        m_UICollider.SetActive(false);
        // Only the category grid is refreshed here; the category buttons themselves are filled in
        // later by the LoadCategory coroutine.
        m_CategoryScroll.UpdateGridNoAnction();

        // Every finished role animation calls OnAnimPlayOver, which rebuilds the nail colliders so
        // later tap hit tests match the current hand pose.
        m_Role.Animation.Play("hand01");
        m_Role.Animation.m_OnFinishAnimation += OnAnimPlayOver;
    }

    /// <summary>
    /// 初始化类型UI.
    /// </summary>
    private void InitUICategory()
    {
        // Stops every coroutine on this component before the fresh load, including an earlier
        // LoadCategory, a running UpdateItemList and the guide loop.
        StopAllCoroutines();
        StartCoroutine(LoadCategory());
    }

    /// <summary>
    /// Keyed by (int)category; LoadItems looks the current category up here to refresh its new
    /// flag, so only the six categories created in LoadCategory can reach that lookup.
    /// </summary>
    private Dictionary<int, NailCategoryButton> m_nailCategoryButtonDic = new Dictionary<int, NailCategoryButton>();
    /// <summary>
    /// 加载美甲类型.
    /// </summary>
    /// <returns>The category.</returns>
    private IEnumerator LoadCategory()
    {
        m_CategoryScroll.Clear();
        yield return new WaitForEndOfFrame();

        // The order here is the order in which the category buttons are created under the grid.
        List<NailCategory> categoryList = new List<NailCategory>()
        {
            NailCategory.Shape,
            NailCategory.Polish,
            NailCategory.Pattern,
            NailCategory.Rhinestone,
            NailCategory.Ring,
            NailCategory.Bracelets,
        };

        bool isNewCategory = false;
        NailCategory selectCategory = categoryList[0];
        bool success =  CupidLevelControl.GetInstance().GetNewNailCategory(ref selectCategory);

        NailCategoryButton FirstButton = null;
        for (int i = 0, count = categoryList.Count; i < count; i++)
        {
            var category = categoryList[i];

            NailCategoryButton button = NailCategoryButton.Create(category, m_CategoryScroll.GridGroup.transform);
            button.onCategoryClick = OnCategoryClick;

            // The Shape button is kept and auto-selected after the loop, so Shape is the first
            // open category.
            if (button.category == NailCategory.Shape)
            {
                FirstButton = button;
            }

            // Pattern, Rhinestone and Ring buttons are initialised with locked set to true; Shape,
            // Polish and Bracelets with false.
            bool locked = false;
            switch (category)
            {
                case NailCategory.Pattern:
                case NailCategory.Ring:
                case NailCategory.Rhinestone:
                    locked = true;
                    break;
            }
            button.InitLockState(locked);
            button.FreshNewFlag();

            m_nailCategoryButtonDic[(int)category] = button;
        }
        // The default selection uses the variant that does not hide a previous category's guide.
        if (FirstButton != null)
        {
            OnDefaultCategoyClick(FirstButton);
        }

        // Sizing and enabling wait one more frame end, after all six buttons have been created.
        yield return new WaitForEndOfFrame();
        m_CategoryScroll.InitSize();
        m_CategoryScroll.SetGridEnable(true);
    }

    /// <summary>
    /// 更新物品列表
    /// </summary>
    /// <returns>The item list.</returns>
    /// <param name="category">Category.</param>
    private IEnumerator UpdateItemList(NailCategory category)
    {
        // Scrolling is switched off while the grid slides out and back in, and is switched on
        // again only at the end.
        m_ItemScroll.ScrollRect.enabled = false;
        // On the first load nothing is selected yet, so the slide-out is skipped; otherwise the
        // old items move to local y -768 over 0.3 s and are cleared.
        if (m_SelectedCategoryButton != null)
        {
            CCAction.MoveLocalY(m_ItemScroll.GridGroup.gameObject, -768f, 0.3f);
            yield return new WaitForSeconds(0.3f);
            m_ItemScroll.Clear();
            yield return new WaitForEndOfFrame();
        }
            
        LoadItems(category);
        // The grid starts offset by its own height and tweens to 0, so items slide in; a 500 high
        // grid starts at local y 500.
        CCPosition.SetLocal_Y(m_ItemScroll.GridGroup.transform, m_ItemScroll.GridGroup.GetComponent<RectTransform>().GetHeight());
        CCAction.MoveLocalY(m_ItemScroll.GridGroup.gameObject, 0f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForEndOfFrame();
        m_ItemScroll.ScrollRect.enabled = true;
    }

    /// <summary>
    /// 根据类型加载物品.
    /// </summary>
    /// <param name="category">类型.</param>
    private void LoadItems(NailCategory category)
    {
        // Ring and Pattern take the branch where every sorted item gets lock type Non.
        bool ignoreLock = false;
        if(category == NailCategory.Ring || category == NailCategory.Pattern)
        {
            ignoreLock = true;
        }

        CCGridExtensions.SetInfo(m_ItemScroll.GridGroup, category.GetGridInfo());

        // A non-null sort array lists texture indices in display order; without it the category is
        // filled from GetStartIndex up to GetCount inclusive.
        int[] indexs = category.GetSortArray();
        if (indexs != null)
        {
            for (int j = 0, len = indexs.Length; j < len; j++)
            {
                // In this branch the sort index starts at 0, while the range branch below starts
                // at 1; AddScore reads this value.
                NailItemData itemData = new NailItemData(category, indexs[j], j);
                CocoLockType lockType = CocoLockType.Non;

                Debug.LogError(ignoreLock);
                if (ignoreLock)
                {
                    switch (j % 4)
                    {
                        case 0:
                        case 3:
                            lockType = CocoLockType.Non;
                            break;
                        case 1:
                        case 2:
                            lockType = CocoLockType.Non;
                            break;
                    }
                }
                else
                {
                    // C# remainder keeps the sign, so j = 0 gives -1 and IAP; after that j = 1, 2,
                    // 3 give Non, RV and IAP, and the pattern repeats every three items.
                    switch ((j - 1) % 3)
                    {
                        case 0:
                            lockType = CocoLockType.Non;
                            break;
                        case 1:
                            lockType = CocoLockType.RV;
                            break;
                        default:
                            lockType = CocoLockType.IAP;
                            break;
                    }
                }

                // Only items with lock type Non are dropped when not gained; RV and IAP items in
                // this branch are added either way.
                if (lockType == CocoLockType.Non && !CupidLevelControl.GetInstance().CheckItemIsGain(itemData.id))
                {
                    continue;
                }

                NailItemButton itemButton = AddItemButton(itemData);
                // m_GuideStartButton is set only when the first entry survives the filter.
                if (j == 0)
                {
                    m_GuideStartButton = itemButton;
                }
            }
        }
        else
        {
            //种类内物品列表.
            int categoryCount = category.GetCount();
            //种类内有新物品标记.
            bool hasNewItem = false;
            NailItemTag[] usedNailItems = m_NailControl.GetItems(category);
            int usedIndex = -1;
            if(usedNailItems != null && usedNailItems.Length > 0)
            {
                usedIndex = usedNailItems[0].texture_index;
            }

            int startIndex = category.GetStartIndex();
            // The upper bound is inclusive: a start index 1 and count 5 create texture indices 1
            // to 5 with sort indices 1 to 5.
            for (int i = startIndex, j = 0; i <= categoryCount; i++, j++)
            {
                NailItemData itemData = new NailItemData(category, i, j + 1);
                CocoLockType lockType = CupidLevelControl.GetInstance().GetItemLockType(itemData.id);

                // Here every item that is not gained is skipped, whatever its lock type.
                if (!CupidLevelControl.GetInstance().CheckItemIsGain(itemData.id))
                {
                    continue;
                }

                if (!hasNewItem)
                {
                    hasNewItem = itemData.HasNewItem();
                }

                NailItemButton itemButton = AddItemButton(itemData);
                if (j == 0)
                {
                    m_GuideStartButton = itemButton;
                }
            }

            // Refreshes the category's new flag after its items have been built.
            m_nailCategoryButtonDic[(int)category].FreshNewFlag();
        }

        // The clear button uses texture index 1 for Shape and 0 for other categories, with sort
        // index 1.
        int firstIndex = category == NailCategory.Shape ? 1 : 0;
        NailItemButton clearButton = NailItemButton.CreateClearButton(new NailItemData(category, firstIndex, 1), m_ItemScroll.GridGroup.transform);
        // The clear button gets the work callback but not onItemFinished, so using it never adds
        // score.
        clearButton.onItemWork = OnItemWork;
        clearButton.SetControl(m_GuideControl, m_Role, m_NailControl);

        // Sizing runs after every button, the clear button included, has been parented to the
        // grid.
        m_ItemScroll.InitSize();
        m_ItemScroll.SetGridEnable(true);
    }

    private NailItemButton AddItemButton(NailCategory category, int textureIndex, int sortIndex)
    {
        NailItemData itemData = new NailItemData(category, textureIndex, sortIndex);
        return AddItemButton(itemData);
    }

    /// <summary>
    /// Each item button reports finish and work changes back here and gets the guide, role and nail
    /// control it acts on; its GameObject is named after the item key.
    /// </summary>
    private NailItemButton AddItemButton(NailItemData itemData)
    {
        NailItemButton itemButton = NailItemButton.Create(itemData, m_ItemScroll.GridGroup.transform);
        itemButton.onItemFinished = OnItemFinished;
        itemButton.onItemWork = OnItemWork;
        itemButton.SetControl(m_GuideControl, m_Role, m_NailControl);

        itemButton.name = itemData.key;
        return itemButton;
    }

    /// <summary>
    /// 打开默认的类型.
    /// </summary>
    /// <param name="button">节点.</param>
    private void OnDefaultCategoyClick(NailCategoryButton button)
    {
        // Picking the category that is already selected does nothing, so items are not reloaded.
        if (button == m_SelectedCategoryButton)
        {
            return;
        }

        if (m_SelectedCategoryButton != null)
        {
            m_SelectedCategoryButton.Selected = false;
        }

        m_SelectedCategoryButton = button;
        m_SelectedCategoryButton.Selected = true;

        // Starts the item reload, moves the camera for the category and restarts the guide with
        // the shorter 1.5 s first delay.
        StartCoroutine(UpdateItemList(m_SelectedCategoryButton.category));
        MoveCamera(button.category, null);
        ShowGuide(true);
    }

    /// <summary>
    /// 类型按钮监听方法.
    /// </summary>
    /// <param name="button">节点.</param>
    private void OnCategoryClick(NailCategoryButton button)
    {
        if (button == m_SelectedCategoryButton)
        {
            return;
        }

        if (m_SelectedCategoryButton != null)
        {
            // The guide of the category being left is hidden before the selection changes.
            m_GuideControl.HideGuide(m_SelectedCategoryButton.category);
            m_SelectedCategoryButton.Selected = false;
        }

        m_SelectedCategoryButton = button;
        m_SelectedCategoryButton.Selected = true;
        StartCoroutine(UpdateItemList(m_SelectedCategoryButton.category));
        MoveCamera(button.category, null);
        ShowGuide(true);
    }

    private void OnItemFinished(NailItemButton button)
    {
        // Score is granted once per item key; m_UsedHistory is recreated in Init, so repeats only
        // count again after a new Init.
        if (!m_UsedHistory.Contains(button.Data.key))
        {
            m_UsedHistory.Add(button.Data.key);
            AddScore(button);
        }
    }

    [Inject]
    public GenerateStarSingal generateStarSingal
    {
        get;
        set;
    }

    [Inject]
    public GameRecordStateModel recordStateModel
    {
        get;
        set;
    }
    /// <summary>
    /// 加分逻辑.
    /// </summary>
    /// <param name="button"></param>
    private void AddScore(NailItemButton button)
    {
        int star = 3;
        int percent = 35;
        if ((button.Data.sort_index - 1) % 3 == 0)
        {
            if (recordStateModel.GetInt(TallenorSceneID.NailSalon.ToString()) == 0)
            {
                star = 3;
                percent = 35;
            }
            else
            {
                star = 3;
                percent = 25;
            }
        }

        // The star signal carries the item task count and task rate that the level config gives
        // for the current CupidLevel of the globally resolved record model.
        GameRecordStateModel game = CocoRoot.GetInstance<GameRecordStateModel>();
        int totalCount = CupidLevelControl.GetInstance().LevelConfig.GetItemTaskCount(game.CupidLevel);
        int taskRate = (int)CupidLevelControl.GetInstance().LevelConfig.GetItemTaskRate(game.CupidLevel);
        generateStarSingal.Dispatch(totalCount, taskRate, Vector3.zero);
    }

    /// <summary>
    /// 物品工作状态改变.
    /// </summary>
    /// <param name="category">种类.</param>
    /// <param name="inWork">是否工作.</param>
    private void OnItemWork(NailCategory category, bool inWork)
    {
        // Work changes are ignored in the Finger state, so the close-up on a single finger is not
        // moved.
        if (m_State == NailButtonState.Finger)
        {
            return;
        }

        GameObject mainCamera = Camera.main.gameObject;
        // Cancels running camera tweens so the new move and rotation do not compete with them.
        LeanTween.cancel(mainCamera);
        if (inWork)
        {
            LeanTween.moveLocal(mainCamera, m_CameraWork.position, 0.3f);
            // Starting work moves to the work anchor in 0.3 s and shows the category guide once
            // the rotation ends; these short moves do not set m_CameraInMove.
            LeanTween.rotate(mainCamera, m_CameraWork.eulerAngles, 0.3f).setOnComplete(delegate
            {
                m_GuideControl.ShowGuide(category);
            });
            m_CameraState = m_CameraWork;
        }
        else
        {
            LeanTween.moveLocal(mainCamera, m_CameraNear.position, 0.3f);
            // Ending work returns to the near anchor and then restores the state button through
            // HideHandGuide.
            LeanTween.rotate(mainCamera, m_CameraNear.eulerAngles, 0.3f).setOnComplete(delegate
            {
                HideHandGuide();
            });
            m_CameraState = m_CameraNear;
        }
    }


    /// <summary>
    /// 拍照相机动效.
    /// </summary>
    public void MoveToTakePhotoPos(System.Action onFinish)
    {
        bool needCloseHand = false;
        // An open hand is closed first; needCloseHand then forces the tween even if the camera is
        // already at the target.
        if (m_HandState == NailHandState.Open)
        {
            m_Role.Animation.Play("hand_close");
            m_HandState = NailHandState.Close;
            m_NailControl.SetHandState(NailHandState.Close);
            needCloseHand = true;
            recordStateModel.CurSelectFinger = -1;
        }
        // The state button is hidden and the state reset to Hand, so taps and the state guide are
        // off during the photo.
        m_StateButton.gameObject.SetActive(false);
        m_State = NailButtonState.Hand;
        m_GuideControl.HideGuide(NailCategory.Shape);

        Transform targetCamera = m_CameraFar;
        // Already at the far anchor with the hand closed, onFinish runs at once and no tween
        // starts.
        if (targetCamera == m_CameraState && !needCloseHand)
        {
            if (onFinish != null)
            {
                onFinish();
            }
            return;
        }
        m_CameraState = targetCamera;

        GameObject mainCamera = Camera.main.gameObject;
        LeanTween.cancel(mainCamera);
        m_CameraInMove = true;
        m_UICollider.SetActive(true);
        CocoMainController.Instance.TouchEnable = false;
        // Completion is tied to the 1.2 s move, so it runs after the 1.0 s rotation has finished.
        LeanTween.moveLocal(mainCamera, targetCamera.position, 1.2f).setEase(LeanTweenType.easeOutSine).setOnComplete(delegate
            {
                m_CameraInMove = false;
                m_UICollider.SetActive(false);
                if (onFinish != null)
                {
                    onFinish();
                }
            });
        LeanTween.rotate(mainCamera, targetCamera.eulerAngles, 1.0f).setEase(LeanTweenType.easeOutSine);
    }

    /// <summary>
    /// 相机动效.
    /// </summary>
    public void MoveCamera(NailCategory category, System.Action onFinish)
    {
        // These categories work on single nails and keep the state button visible; Guide falls
        // back to Hand, and in Finger the camera stays on the finger close-up.
        if (category == NailCategory.Shape || 
            category == NailCategory.Polish ||
            category == NailCategory.Sticker || 
            category == NailCategory.Rhinestone ||category == NailCategory.Pattern)
        {
            m_StateButton.gameObject.SetActive(true);
            if (m_State == NailButtonState.Guide)
            {
                m_State = NailButtonState.Hand;
            }
            if (m_State == NailButtonState.Finger)
            {
                return;
            }
        }
        else
        {
            // Other categories force Hand, reset the button to show Finger and hide it.
            m_State = NailButtonState.Hand;
            m_StateButton.SetState(NailButtonState.Finger);
            m_StateButton.gameObject.SetActive(false);

        }

        // Closing an open hand forces the camera tween even when the target anchor is unchanged.
        bool needCloseHand = false;
        if (m_HandState == NailHandState.Open)
        {
            m_Role.Animation.Play("hand_close");
            m_HandState = NailHandState.Close;
            m_NailControl.SetHandState(NailHandState.Close);
            needCloseHand = true;
            recordStateModel.CurSelectFinger = -1;
        }
        m_GuideControl.HideGuide(NailCategory.Shape);

        Transform targetCamera;
        // Bracelets use the far anchor; every other category uses the near one.
        if (category == NailCategory.Bracelets)
        {
            targetCamera = m_CameraFar;
        }
        else
        {
            targetCamera = m_CameraNear;
        }
            
        // When the anchor is unchanged and the hand was already closed, onFinish runs at once.
        if (targetCamera == m_CameraState && !needCloseHand)
        {
            if (onFinish != null)
            {
                onFinish();
            }
            return;
        }
        m_CameraState = targetCamera;

        GameObject mainCamera = Camera.main.gameObject;
        LeanTween.cancel(mainCamera);
        m_CameraInMove = true;
        m_UICollider.SetActive(true);
        CocoMainController.Instance.TouchEnable = false;
        LeanTween.moveLocal(mainCamera, targetCamera.position, 1.2f).setEase(LeanTweenType.easeOutSine).setOnComplete(delegate
        {
            // Accessory guide positions are set up only after the camera has reached the far
            // anchor for Bracelets.
            if (category == NailCategory.Bracelets)
            {
                m_GuideControl.InitAccessoryPosition();
            }

            m_CameraInMove = false;
            m_UICollider.SetActive(false);
            CocoMainController.Instance.TouchEnable = true;
            if (onFinish != null)
            {
                onFinish();
            }
        });
        LeanTween.rotate(mainCamera, targetCamera.eulerAngles, 1f).setEase(LeanTweenType.easeOutSine);
    }

    /// <summary>
    /// 按钮状态点击回调.
    /// </summary>
    private void OnStateClick()
    {
        // Clicks are ignored while a camera tween is running.
        if (m_CameraInMove)
        {
            return;
        }

        // Each click moves Hand to Guide, enabling taps and the state guide; Guide to Hand; and
        // Finger back to the near view with the hand closed.
        if (m_State == NailButtonState.Hand)
        {
            m_State = NailButtonState.Guide;
            m_TapEnable = true;
            m_GuideControl.ShowStateGuide();
        }
        else if (m_State == NailButtonState.Guide)
        {
            m_GuideControl.HideGuide(NailCategory.Shape);
            m_State = NailButtonState.Hand;
            m_TapEnable = false;
        }
        else if (m_State == NailButtonState.Finger)
        {
            m_GuideControl.HideGuide(NailCategory.Shape);
            CameraMoveBack();
            m_State = NailButtonState.Hand;
            m_StateButton.SetState(NailButtonState.Finger);
            m_Role.Animation.Play("hand_close");
            m_NailControl.SetHandState(NailHandState.Close);
            m_HandState = NailHandState.Close;
            recordStateModel.CurSelectFinger = -1;
        }
    }

    /// <summary>
    /// 调整类型显示面板.
    /// </summary>
    private void HideHandGuide()
    {
        if (m_State == NailButtonState.Guide)
        {
            m_State = NailButtonState.Hand;
        }

        // Reads m_SelectedCategoryButton without a null check, so a category must be selected when
        // this runs; Ring and Bracelets hide the state button.
        if(m_SelectedCategoryButton.category == NailCategory.Ring || m_SelectedCategoryButton.category == NailCategory.Bracelets)
        {
            m_StateButton.gameObject.SetActive(false);
        }
        else
        {
            m_StateButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 监听点击.
    /// </summary>
    /// <param name="tap">监听数据.</param>
    private void OnTapGesture(TapGesture tap)
    {
        // Taps count only after the state button has entered Guide, and only for the first finger
        // hit.
        if (!m_TapEnable)
        {
            return;
        }

        // Hit-tests the tap position against the Shape colliders; a null result means no finger
        // was hit.
        NailItemTag finger = m_NailControl.ColliderControl.GetTouchCollider(NailCategory.Shape, tap.Position);
        if (finger == null)
        {
            return;
        }

        CocoMainController.Instance.TouchEnable = false;
        m_CameraInMove = true;
        m_UICollider.SetActive(true);
        GameObject mainCamera = Camera.main.gameObject;
        Debug.LogError(finger.index);
        // Finger index 3 gives array entry 2 and a guide index of 2, while the shared model stores
        // 3.
        curSelectFinger = finger.index - 1;
        recordStateModel.CurSelectFinger = finger.index;
        //目标transform;
        Transform targetCamera = m_FingerNearTrans[finger.index - 1];
        LeanTween.moveLocal(mainCamera, targetCamera.position, 1f).setEase(LeanTweenType.easeOutSine).setOnComplete(delegate
        {
            m_CameraInMove = false;
            m_UICollider.SetActive(false);
            CocoMainController.Instance.TouchEnable = true;
        });
        LeanTween.rotate(mainCamera, targetCamera.eulerAngles, 1.0f).setEase(LeanTweenType.easeOutSine);

        // After the zoom starts, further taps are off, the state is Finger and the button offers
        // Hand to zoom back out.
        m_TapEnable = false;
        m_State = NailButtonState.Finger;
        m_StateButton.SetState(NailButtonState.Hand);
        m_GuideControl.HideGuide(NailCategory.Shape);
        m_Role.Animation.Play("hand_open");
        m_NailControl.SetHandState(NailHandState.Open);
        m_HandState = NailHandState.Open;
        m_MoveInCount++;
    }

    /// <summary>
    /// 回到原始状态.
    /// </summary>
    private void CameraMoveBack()
    {
        CocoMainController.Instance.TouchEnable = false;
        m_CameraInMove = true;
        m_UICollider.SetActive(true);
        GameObject mainCamera = Camera.main.gameObject;
        Transform targetCamera = m_CameraNear;
        LeanTween.moveLocal(mainCamera, targetCamera.position, 1f).setEase(LeanTweenType.easeOutSine);
        // Completion here hangs on the rotation, which has the same 1 s length as the move.
        LeanTween.rotate(mainCamera, targetCamera.eulerAngles, 1.0f).setEase(LeanTweenType.easeOutSine).setOnComplete(delegate
        {
            m_CameraInMove = false;
            m_UICollider.SetActive(false);
            CocoMainController.Instance.TouchEnable = true;
        });
    }

    /// <summary>
    /// 动画状态监听.
    /// </summary>
    private void OnAnimPlayOver(CCAnimationData animdata)
    {
        // Rebuilt after each animation so the colliders match the new open or closed hand pose.
        m_NailControl.UpdateCollider();
    }
        
    [SerializeField]
    private CCGuideManager m_GuideManager;
    [SerializeField]
    private Transform AbsPos;
    /// <summary>
    /// Handle of the running guide loop; null after a finger down, which lets the finger-up
    /// overload start a new loop.
    /// </summary>
    Coroutine hand;
    Vector3 endPos = Vector3.zero;
    /// <summary>
    /// 0-based index of the zoomed finger, used only to place the guide while the hand is open.
    /// </summary>
    int curSelectFinger = -1;

    #region 新手引导


    private IEnumerator StartKeepTime(bool isInit = false)
    {
        // A loop that is still running is stopped, so only one guide loop is active.
        if (hand != null)
        {
            StopCoroutine(hand);
        }

        // The first run after a category change waits 1.5 s; a restart after touch waits 5 s.
        if (isInit)
        {
            yield return new WaitForSeconds(1.5f);
        }

        if (isInit == false)
        {
            yield return new WaitForSeconds(5f);
        }
        // The loop never ends on its own and only StopCoroutine or StopAllCoroutines ends it; it
        // repeats the hand click every 14 s.
        while (true)
        {
            // With the hand closed the guide position uses finger -1; with it open it uses the
            // selected finger.
            if (m_HandState == NailHandState.Close)
            {
                endPos = m_GuideControl.GetGuidePos(m_SelectedCategoryButton.category, -1);
            }
            else
            {
                endPos = m_GuideControl.GetGuidePos(m_SelectedCategoryButton.category, curSelectFinger);
            }
            m_GuideManager.ShowHandClick(InitStartPosition().position);
            yield return new WaitForSeconds(14f);
        }
    }

    /// <summary>
    /// This overload restarts the loop even if one is running.
    /// </summary>
    public void ShowGuide(bool isInit)
    {
        if (hand != null)
        {
            StopCoroutine(hand);
        }
        hand = StartCoroutine(StartKeepTime(isInit));
    }


    public void ShowGuide(FingerUpEvent eventPoint)
    {
        if(hand != null)
        {
            return;
        }
        hand = StartCoroutine(StartKeepTime(false));
    }

    public void HideGuide(FingerDownEvent eventPoint)
    {
        if (hand != null)
        {
            StopCoroutine(hand);
            hand = null;
        }

        m_GuideManager.HideHandClick();
    }

    Transform InitStartPosition()
    {
        // Picks the item button whose y is closest to AbsPos: with AbsPos at y 100 and buttons at
        // 80 and 130, the one at 80 wins; with no buttons it returns null.
        NailItemButton[] itembuttons = m_ItemScroll.GridGroup.GetComponentsInChildren<NailItemButton>();
        float compareValue = 1000000;
        Transform target = null;
        for (int i = 0; i < itembuttons.Length; i++)
        {
            float distance = Mathf.Abs(AbsPos.position.y - itembuttons[i].transform.position.y);
            if (distance < compareValue)
            {
                compareValue = distance;
                target = itembuttons[i].transform;
            }
        }
        return target;
    }

    #endregion
}
