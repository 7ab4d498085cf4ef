/*
 * Shows the player's leaderboard popup. First it tweens the panel out of an origin point, then it
 * builds the ranking rows and scrolls to the player. If the player's rank has changed since the
 * last saved index, it slides the player's row to its new place and shifts every row in between by
 * one slot. The coroutines that build the rows, run the animation and show the hint share state
 * through the cached scroll and layout fields and through curIndex and lastIndex, which InitAction
 * sets. While an animation runs, touch is disabled, and the back button closes the popup only
 * after the hint step has re-saved the ranking.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using strange.extensions.context.api;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

public class RankPopupControl : GameView, IBackButtonListener
{
    /// <summary>
    /// True from the moment the opening tween starts until the closing tween is started.
    /// </summary>
    public bool Active { get; private set; }
    [UnityEngine.SerializeField]
    private float m_AnimDuration = 0.8f;

    [SerializeField] private Transform m_ScaleParent;
    [SerializeField] private Transform m_Origin;
    [SerializeField] private RectTransform m_GymContent;
    [SerializeField] private RectTransform m_CountryContent;
    [SerializeField] private GameObject m_GymParent;
    [SerializeField] private GameObject m_CountryParent;
    [SerializeField] private ParticleSystem m_LevelupPar;
    [SerializeField] private GameObject m_Mask;
    [SerializeField] private ParticleSystem m_CountryBtnPar;
    [SerializeField] private GameObject m_LoadingMask;
    [SerializeField] private GameObject m_DebugModePanel;
    [SerializeField] private CocoUINormalButton m_CloseDebug;
    [SerializeField] private GameObject m_ftueFlag;
        

    private Vector3 recordPos;
    private ScrollRect m_ScrollRect;
    private RectTransform content;
    private GridLayoutGroup m_GridLayout;
    /// <summary>
    /// Guards the row building so that a second call to InitRankDatas only re-scrolls the existing
    /// rows instead of creating them again.
    /// </summary>
    private bool isInited = false;
    private bool isCountryInited = false;
    /// <summary>
    /// Stays false until DoHandTips runs; until then the back button is consumed without closing.
    /// </summary>
    private bool m_enableClose;

    private RankCharacterData data;
    private RankItemButton PlayerRankButton;
    private bool isLoadRanked = false;
    private CountryItemButtton MyButton;

    private float scroll_Height;
    private float content_Height;
    private float cellsizeY;
    private float spacingY;
    private float minY;
    private float maxY;
    /// <summary>
    /// curIndex is the player's rank now and lastIndex is the rank saved at the previous viewing.
    /// RankInRange reads both.
    /// </summary>
    private int curIndex;
    private int lastIndex;

    private GameObject par;
    private ParticleSystem ps;
    private CountryItemButtton myRank;

    public GameObject handTip;
    public GameObject bgButton;
    private bool isStoryToClose;

    [Inject]
    public Game.GameGlobalData globalData { get; set; }
    [Inject]
    public GameRecordStateModel recordStateModel { get; set; }
    [Inject]
    public CocoPopupClosedSignal closeSignal { get; set; }

    protected override void Start()
    {
        base.Start();
        m_enableClose = false;

        if (m_ftueFlag != null)
        {
            m_ftueFlag.gameObject.SetActive(true);
        }

        InitDebugModeItems();   //DebugMode
        // The popup opens straight away on Start, with the dimming mask on.
        ShowRankPopup(IModalMaskType.Masked);
    }

    protected override void RemoveListeners()
    {
        closeSignal.RemoveListener(OnCountryChanged);

        m_CloseDebug.OnClickEvent -= CloseDebug;
        base.RemoveListeners();
    }

    protected override void AddListeners()
    {
        closeSignal.AddListener(OnCountryChanged);

        m_CloseDebug.OnClickEvent += CloseDebug;        //DebugMode
        base.AddListeners();
    }

    #region - Method
    public void ShowRankPopup(IModalMaskType maskType)
    {
        Active = true;

        SubscribeToBackButtonEvent();
        PopupEntryEvent();
        // Any mask type other than Masked leaves the dimming mask hidden.
        m_Mask.SetActive(maskType == IModalMaskType.Masked);
        
        // The panel starts at the origin's position with zero scale, then tweens back to its own
        // position and full size. Row data is loaded only when the scale tween completes.
        m_Origin.transform.localScale = Vector3.zero;
        var pos = m_ScaleParent.transform.position;
        m_ScaleParent.transform.position = m_Origin.transform.position;
        m_ScaleParent.transform.localScale = Vector3.zero;

        LeanTween.move(m_ScaleParent.gameObject, pos, m_AnimDuration).setEase(LeanTweenType.easeInOutSine);
        LeanTween.scale(m_ScaleParent.gameObject, Vector3.one, m_AnimDuration).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            InitRankDatas();
        });

    }

    public void CloseBtnClick()
    {
        if (m_CountryBtnPar.isPlaying)
        {
            m_CountryBtnPar.gameObject.SetActive(false);
        }

        handTip.SetActive(false);

        LeanTween.move(m_ScaleParent.gameObject, m_Origin.position, m_AnimDuration).setEase(LeanTweenType.easeInOutSine);
        // The popup is destroyed only after the shrink tween completes. Active is cleared as soon
        // as the tween starts.
        LeanTween.scale(m_ScaleParent.gameObject, Vector3.zero, m_AnimDuration).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            ClosePopup();
        });

        Active = false;
    }
    #endregion

    #region - RankGym
    private void InitRankDatas()
    {
        m_GymContent.SetLocal_Y(0);
        // The ScrollRect is looked up on the content's grandparent, which is the usual Unity
        // hierarchy of scroll view, viewport and content.
        m_ScrollRect = m_GymContent.parent.parent.GetComponent<ScrollRect>();
        content = m_GymContent;
        m_GridLayout = content.GetComponent<GridLayoutGroup>();

        m_GymParent.SetActive(true);
        m_CountryParent.SetActive(false);
        if (!isInited)
        {
            Init();
            isInited = true;
        }
        else
        {
            InitAction();
        }
    }

    public void Init()
    {
        // Init resets the content offset again, after InitRankDatas has already set it to 0,
        // before the rows are loaded.
        m_GymContent.SetLocal_Y(-235);
        SetPlayerData();    //這邊用來設定基本的玩家資訊，不是指排名
        StartCoroutine(LoadRankItems());
    }

    #region - DebugMode
    private void InitDebugModeItems()
    {
        // With no test entries the debug panel stays hidden. Otherwise, one DebugItem is created
        // for each entry and the panel is still hidden at the end, so it only appears through
        // OpenDebug.
        if (RankCharacterDataView.Instance.TestModeList.Count == 0 || RankCharacterDataView.Instance.TestModeList == null)
        {
            m_DebugModePanel.SetActive(false);
            return;
        }

        var parent = m_DebugModePanel.GetComponentInChildren<GridLayoutGroup>().transform;
        foreach (var list in RankCharacterDataView.Instance.TestModeList)
        {
            var item = CocoLoad.Instantiate<DebugItem>("DebugItem", parent, CocoLoad.TransStayOption.Non);
            item.SetData(list.flagName, list.extraScore, list.countryClass);
        }

        m_DebugModePanel.SetActive(false);
    }
    private void OpenDebug(CocoUINormalButton button)
    {
        if (RankCharacterDataView.Instance.TestModeList.Count != 0 && RankCharacterDataView.Instance.TestModeList != null)
        {
            m_DebugModePanel.SetActive(true);
        }
    }
    private void CloseDebug(CocoUINormalButton button)
    {
        m_DebugModePanel.SetActive(false);
    }
    #endregion

    public void InitCountry()
    {
        m_CountryContent.SetLocal_Y(0);
        StartCoroutine(LoadCountryItems());
    }

    private void SetPlayerData()
    {
        data = new RankCharacterData();
        data.fansNum = recordStateModel.CharacterFans;
        data.isMy = true;

        var roleModel = CocoRoot.GetInstance<GameRoleStateModel>();
        var recordModel = CocoRoot.GetInstance<GameRecordStateModel>();

        data.Name = recordModel.GetRoleNameByRoleID(globalData.CurGameRoleId);    //只是取名用，不是指排名
        data.Level = recordStateModel.CharacterLastIndex;
        data.countrySimpleName = CountryJsonData.Instance.GetRecordCountryIcon();
    }
    #endregion

    #region - RankItem
    /// <summary>
    /// Builds one RankItemButton for each saved ranking entry while the grid layout positions them,
    /// yielding a frame after every tenth row. It then waits two more frames for the layout to
    /// settle. The grid is switched off afterwards so that the row positions tweened later by
    /// ShowRankAnim are not overwritten by the layout. The loading mask blocks input while this
    /// runs.
    /// </summary>
    private IEnumerator LoadRankItems()
    {
        m_LoadingMask.SetActive(true);

        RankCharacterDataView.Instance.IsLevelup();

        m_ScrollRect.enabled = false;
        m_GridLayout.enabled = true;

        // Create All
        List<RankCharacterData> rankDatas = recordStateModel.RankItemDataList;

        // The rows are built from a copy, so ShowRankAnim can later remove and reinsert entries in
        // the saved list without disturbing this loop.
        List<RankCharacterData> recordList = new List<RankCharacterData>();
        for (int i = 0; i < rankDatas.Count; i++)
        {
            recordList.Add(rankDatas[i]);
        }

        List<RankItemButton> buttonlists = new List<RankItemButton>();
        for (int i = 0; i < recordList.Count; i++)
        {
            var button = RankItemButton.Create(m_GridLayout.transform, recordList[i]);
            // A row's level is its 1-based position in the saved list.
            button.level = i + 1;
            button.SetData();

            if (button.MyData.isMy == true)
            {
                // The row flagged as the player's is kept for the rank animation. If several rows
                // carry the flag, the last one wins.
                PlayerRankButton = button;
            }

            if(i % 10 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        m_GridLayout.enabled = false;
        m_ScrollRect.enabled = true;

        m_LoadingMask.SetActive(false);
        InitAction();

    }
    /// <summary>
    /// Runs whenever a popup closes. Only the country-selection popup matters here, and only once
    /// the rows exist; the player's row then takes the newly recorded country icon.
    /// </summary>
    private void OnCountryChanged(string key)
    {
        if(key == "SelectCountryPopup" && isInited)
        {
            var items = m_GymParent.GetComponentsInChildren<RankItemButton>();
            for (int i = 0; i < items.Length; i++)
            {
                if(items[i].MyData.isMy)
                {
                    items[i].Country.SetSprite(CountryJsonData.Instance.GetRecordCountryIcon());
                    break;
                }
            }
        }
    }
    #endregion

    #region - CountryItem
    private IEnumerator LoadCountryItems()
    {
        yield return new WaitForEndOfFrame();
    }
    #endregion

    /// <summary>
    /// Scrolls the content so that the row to start from sits centred in the viewport. After a
    /// level change the scroll starts from the player's old rank, so the move to the new rank can
    /// be watched. With cell 100, spacing 10 and index 5, the target is 110 × 4 + 50 = 490, clamped
    /// between half the viewport height and the content height minus half the viewport height. Rank
    /// 1 is therefore held at the top, and the last ranks at the bottom.
    /// </summary>
    private void InitAction()
    {
        int disIndex;

        if (RankCharacterDataView.Instance.isLevelChanged == true)
        {
            disIndex = recordStateModel.CharacterLastIndex;
        }
        else
        {
            disIndex = RankCharacterDataView.Instance.CharacterCurIndex;
        }

        curIndex = RankCharacterDataView.Instance.CharacterCurIndex;
        lastIndex = recordStateModel.CharacterLastIndex;
        m_ScrollRect.enabled = false;

        scroll_Height = m_ScrollRect.GetComponent<RectTransform>().rect.height;
        content_Height = content.rect.height;

        cellsizeY = m_GridLayout.cellSize.y;
        spacingY = m_GridLayout.spacing.y;

        minY = scroll_Height / 2;
        maxY = content_Height - scroll_Height / 2;

        float disContentY = (cellsizeY + spacingY) * (disIndex - 1) + cellsizeY / 2;
        disContentY = Mathf.Clamp(disContentY, minY, maxY);

        LeanTween.moveLocalY(content.gameObject, disContentY, 1).setOnComplete(() =>
        {
            m_ScrollRect.enabled = true;
            // An unchanged rank skips the animation and goes straight to the hint step, which also
            // enables closing.
            if (curIndex != lastIndex)
            {
                if (RankCharacterDataView.Instance.isLevelup == true)
                {
                    m_LevelupPar.Play();
                    CocoAudio.PlaySound("sound_effect/firework");
                }
                StartCoroutine(ShowRankAnim());
            }
            else
            {
                StartCoroutine(DoHandTips());
            }
        });
    }
    #region - ShowRank
    /// <summary>
    /// Saves the current rank and fan count as the baseline for the next viewing. From this point
    /// the popup may be closed. After half a second it hides the first-use flag and waits, frame by
    /// frame, until that flag becomes active again before showing the hand hint. With no flag
    /// assigned, the hint is never shown.
    /// </summary>
    private IEnumerator DoHandTips()
    {
        //重新紀錄目前的排名
        recordStateModel.CharacterLastIndex = RankCharacterDataView.Instance.CharacterCurIndex;
        recordStateModel.LastCharacterFans = recordStateModel.CharacterFans;
        m_enableClose = true;
        yield return new WaitForSeconds(0.5f);
        if (m_ftueFlag != null)
        {
            m_ftueFlag.SetActive(false);
            yield return new WaitForEndOfFrame();
            while (!m_ftueFlag.activeSelf)
            {
                yield return new WaitForEndOfFrame();
            }
            handTip.SetActive(true);
        }
    }

    /// <summary>
    /// Animates the rank change. The player's row grows slightly, then slides by one cell plus
    /// spacing for each rank gained or lost. Every row whose rank lies between the old and new
    /// positions shifts one slot the other way over the same time. The content scrolls to centre
    /// the new rank. Once the animation is done, each moved row receives its new rank number.
    /// </summary>
    private IEnumerator ShowRankAnim()
    {
        CocoMainController.Instance.TouchEnable = false;

        scroll_Height = m_ScrollRect.GetComponent<RectTransform>().rect.height;
        content_Height = content.rect.height;

        cellsizeY = m_GridLayout.cellSize.y;
        spacingY = m_GridLayout.spacing.y;

        minY = scroll_Height / 2;
        maxY = content_Height - scroll_Height / 2;

        var myRank = PlayerRankButton;
        var mposy = myRank.transform.localPosition.y + (recordStateModel.CharacterLastIndex - RankCharacterDataView.Instance.CharacterCurIndex) * (cellsizeY + spacingY);

        float animtime = 0;
        // Longer jumps use a shorter time per step: 10 ranks take 1.0 s, 30 ranks take 1.5 s, and
        // 60 ranks take 1.2 s.
        int distance = Mathf.Abs(recordStateModel.CharacterLastIndex - RankCharacterDataView.Instance.CharacterCurIndex);
        if (distance > 50)
        {
            animtime = distance * 0.02f;
        }
        else if (distance > 20)
        {
            animtime = distance * 0.05f;
        }
        else
        {
            animtime = distance * 0.1f;
        }

        // Keys are the rank each moved row will show once the animation ends.
        Dictionary<int, RankItemButton> needUpdateIndexItems = new Dictionary<int, RankItemButton>();
        needUpdateIndexItems.Add(RankCharacterDataView.Instance.CharacterCurIndex, myRank);

        LeanTween.scale(myRank.gameObject, Vector3.one * 1.05f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        LeanTween.moveLocalY(myRank.gameObject, mposy, animtime).setEase(LeanTweenType.easeInOutQuart).setOnComplete(() =>
        {
            LeanTween.scale(myRank.gameObject, Vector3.one, 0.06f);
        });

        // Child order has to match rank order, because the child at index i is treated as rank i +
        // 1.
        for (int i = 0; i < Mathf.Max(recordStateModel.CharacterLastIndex, RankCharacterDataView.Instance.CharacterCurIndex); i++)
        {
            int index = i + 1;
            if (RankInRange(index))
            {
                RankItemButton tmpRank = content.GetChild(i).GetComponent<RankItemButton>();
                // Moving up from 8 to 5 gives extraY 1, so rows 5, 6 and 7 move down one slot and
                // become 6, 7 and 8, while the player takes 5. RankInRange skips rank 8, the
                // player's own old row.
                int extraY = recordStateModel.CharacterLastIndex > RankCharacterDataView.Instance.CharacterCurIndex ? 1 : -1;
                float tmpY = tmpRank.transform.localPosition.y - extraY * (cellsizeY + spacingY);
                int neededChangeIndex = index + extraY;
                needUpdateIndexItems.Add(neededChangeIndex, tmpRank);

                LeanTween.moveLocalY(tmpRank.gameObject, tmpY, animtime);
            }
        }

        float needMoveY = (cellsizeY + spacingY) * (RankCharacterDataView.Instance.CharacterCurIndex - 1) + cellsizeY / 2;
        needMoveY = Mathf.Clamp(needMoveY, minY, maxY);
        LeanTween.moveLocalY(content.gameObject, needMoveY, animtime).setEase(LeanTweenType.easeInOutQuart);

        yield return new WaitForSeconds(animtime);
        foreach (var item in needUpdateIndexItems.Keys)
        {
            needUpdateIndexItems[item].level = item;
            needUpdateIndexItems[item].SetNumber();
        }

        // Clearing both flags keeps the next opening from replaying this animation.
        CocoMainController.Instance.TouchEnable = true;
        RankCharacterDataView.Instance.isLevelup = false;
        RankCharacterDataView.Instance.isLevelChanged = false;
        recordStateModel.CharacterLastIndex = RankCharacterDataView.Instance.CharacterCurIndex;
        // The player's saved row takes its new place too, so the next opening builds it there.
        recordStateModel.RankItemDataList.Remove(myRank.MyData);
        recordStateModel.RankItemDataList.Insert(RankCharacterDataView.Instance.CharacterCurIndex - 1, myRank.MyData);

        yield return DoHandTips();
    }

    /// <summary>
    /// Inclusive range between the current and saved ranks, without the saved rank itself, since
    /// that row is the player's and moves separately.
    /// </summary>
    private bool RankInRange(int rank)
    {
        int max = Mathf.Max(curIndex, lastIndex);
        int least = Mathf.Min(curIndex, lastIndex);
        return rank != lastIndex && rank <= max && rank >= least;
    }
    #endregion

    #region - Country
    /// <summary>
    /// Country-ranking version of InitAction. The scroll offset here uses the cell height only,
    /// without spacing.
    /// </summary>
    private void Action()
    {
        curIndex = CountryScoreDataTool.Instance.curCountryIndex;
        lastIndex = recordStateModel.CountryLastIndex;
        m_ScrollRect.enabled = false;

        scroll_Height = m_ScrollRect.GetComponent<RectTransform>().rect.height;
        content_Height = content.rect.height;

        cellsizeY = m_GridLayout.cellSize.y;
        spacingY = m_GridLayout.spacing.y;

        minY = scroll_Height / 2;
        maxY = content_Height - scroll_Height / 2;
        content.SetLocal_Y(-content_Height / 2);

        float disContentY = cellsizeY * (lastIndex - 1) + cellsizeY / 2;
        disContentY = Mathf.Clamp(disContentY, minY, maxY);

        LeanTween.moveLocalY(content.gameObject, disContentY, 1).setOnComplete(() =>
        {
            m_ScrollRect.enabled = true;
            if (curIndex != lastIndex)
            {
                StartCoroutine(ShowCountryAnim());
            }
        });
    }
    /// <summary>
    /// Country version of the rank animation, working through 194 rows by child order. A move
    /// upward also shows the up-score marker and plays a particle burst on the player's row.
    /// </summary>
    private IEnumerator ShowCountryAnim()
    {
        CocoMainController.Instance.TouchEnable = false;

        scroll_Height = m_ScrollRect.GetComponent<RectTransform>().rect.height;
        content_Height = content.rect.height;

        cellsizeY = m_GridLayout.cellSize.y;
        spacingY = m_GridLayout.spacing.y;

        // Unlike the player ranking, the scroll here is clamped from 0 to the content height minus
        // the viewport height.
        minY = 0;
        maxY = content_Height - scroll_Height;

        Dictionary<int, CountryItemButtton> needUpdateIndexItems = new Dictionary<int, CountryItemButtton>();     // int = new Index;
        myRank = content.GetChild(lastIndex - 1).GetComponent<CountryItemButtton>();



        if (lastIndex > curIndex)
        {
            myRank.m_UpScore.gameObject.SetActive(true);
            par = CocoLoad.Instantiate("CountryUpParicle", myRank.transform, CocoLoad.TransStayOption.Non);
            ps = par.GetComponent<ParticleSystem>();
            ps.Play();
        }

        var mposy = myRank.transform.localPosition.y + (lastIndex - curIndex) * cellsizeY;

        needUpdateIndexItems.Add(curIndex, myRank);

        float animtime = Mathf.Abs(lastIndex - curIndex) * 0.1f;

        LeanTween.scale(myRank.gameObject, Vector3.one * 1.05f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        LeanTween.moveLocalY(myRank.gameObject, mposy, animtime).setEase(LeanTweenType.easeInOutQuart).setOnComplete(() =>
        {
            LeanTween.scale(myRank.gameObject, Vector3.one, 0.06f);
        });

        for (int i = 0; i < 194; i++)
        {
            int index = i + 1;


            if (RankInRange(index))
            {
                CountryItemButtton tmpRank = content.GetChild(i).GetComponent<CountryItemButtton>();
                int extraY = lastIndex > curIndex ? 1 : -1;
                float tmpY = tmpRank.transform.localPosition.y - extraY * cellsizeY;
                int neededChangeIndex = index + extraY;
                needUpdateIndexItems.Add(neededChangeIndex, tmpRank);

                LeanTween.moveLocalY(tmpRank.gameObject, tmpY, animtime);
            }
        }

        //做選角國度置頂動畫
        float needMoveY = cellsizeY * (curIndex - 1) + cellsizeY / 2;
        needMoveY = Mathf.Clamp(needMoveY, minY, maxY);
        LeanTween.moveLocalY(content.gameObject, needMoveY, animtime).setEase(LeanTweenType.easeInOutQuart);

        yield return new WaitForSeconds(animtime);
        foreach (var item in needUpdateIndexItems.Keys)
        {
            needUpdateIndexItems[item].Index = item;
            needUpdateIndexItems[item].SetNumber();
        }

        CocoMainController.Instance.TouchEnable = true;
        // The up-score marker pulses its alpha over five ping-pong loops and ends fully opaque.
        LeanTween.value(myRank.m_UpScore.gameObject, (t) => { myRank.m_UpScore.color = new Color(1, 1, 1, t); }, 0, 1, 0.5f).setLoopCount(5).setLoopPingPong().setOnComplete(() =>
        {
            myRank.m_UpScore.color = new Color(1, 1, 1, 1);
        });
        // Moving the row's sibling index keeps the child order matching the new ranks, since the
        // next animation reads ranks from child order.
        myRank.transform.SetSiblingIndex(CountryScoreDataTool.Instance.curCountryIndex - 1);
        recordStateModel.CountryLastIndex = CountryScoreDataTool.Instance.curCountryIndex;
    }
    #endregion

    #region - Close
    /// <summary>
    /// Restores touch even if it was disabled mid-animation, stops listening for back presses,
    /// hides the up-score marker if a country row was animated, and destroys the popup.
    /// </summary>
    protected void ClosePopup()
    {
        m_Mask.SetActive(false);
        CocoMainController.Instance.TouchEnable = true;
        UnSubscribeFromBackButtonEvent();

        if (myRank != null) { myRank.m_UpScore.gameObject.SetActive(false); }
        Destroy(gameObject);
    }
    #endregion

    #region - 告白story
    private void ShowRankStory()
    {
        // Each of the completion counts 1, 3 and 4 writes its own key, and only the first time, so
        // each entry is written at most once.
        switch (recordStateModel.ShowCompleteTimes)
        {
            case 1: { if (!recordStateModel.HasKey("RankStoryFirst")) { recordStateModel.SetData("RankStoryFirst", 1); } break; };
            case 3: { if (!recordStateModel.HasKey("RankStoryThree")) { recordStateModel.SetData("RankStoryThree", 1); } break; };
            case 4: { if (!recordStateModel.HasKey("RankStoryFour")) { recordStateModel.SetData("RankStoryFour", 1); } break; };
        }
    }

    private void ClosePopup(CocoUINormalButton pBtn)
    {
        // Only the button named StoryButton closes the popup through this handler.
        if (pBtn.gameObject.name == "StoryButton")
        {
            CloseBtnClick();
            isStoryToClose = true;
        }

    }

    #endregion

    #region - 跳到CountryShop 國度商店界面的功能
    [Inject]
    public CocoGlobalRecordModel GlobalRecordModel { get; set; }

    private void PopupEntryEvent()
    {

    }
    #endregion

    #region - BackButton 只用在Back上

    [Inject]
    public BackButtonService backButtonService { get; set; }

    public void SubscribeToBackButtonEvent()
    {
        backButtonService.AddListener(this);
    }

    public void UnSubscribeFromBackButtonEvent()
    {
        backButtonService.RemoveListener(this);
    }

    public bool HandleBackButtonPress()
    {
        return OnBackButtonPress();
    }

    /// <summary>
    /// The back press is always reported as handled. It starts closing the popup only when touch is
    /// enabled and DoHandTips has allowed closing.
    /// </summary>
    protected virtual bool OnBackButtonPress()
    {
        if (!CocoMainController.Instance.TouchEnable)
        {
            return true;
        }
        if (!m_enableClose)
        {
            return true;
        }
        CloseBtnClick();
        return true;
    }
    #endregion
}
