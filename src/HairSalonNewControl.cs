/*
 * Reacts to clicks on makeup item buttons for the current character, with two paths. A click on an
 * unselected button paints the item, records it in the global data, fires the star reward the
 * first time that item is used, dresses the role, updates the selection and moves the camera. A
 * click on an already selected button removes the item instead, and some categories revert to
 * their index 0 button. The injected signals are subscribed in AddListeners and unsubscribed in
 * RemoveListeners. Start must run before any dressing or zoom, because it caches the scene manager
 * that holds the current role and camera.
 */
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;
using Game;


public class HairSalonNewControl : TallenorMakeupControl {


    #region properties

    // 单选按钮
    private MakeupItemButton m_SelectedButton;
    private MakeupItemButton m_CurDragButton;
    /// <summary>
    /// Holds the selected button of the four hair, beard and moustache color categories, kept apart
    /// from m_SelectedButton so a color choice and another item can both show as selected.
    /// </summary>
    private MakeupItemButton m_SelectHairButton;

    #endregion

    #region
    [SerializeField]
    private MakeupEffectControl m_EffectControl;
    [SerializeField]
    private HairSalonUIControl m_UIControl;
    #endregion

    [Inject]
    public MakeupItemClickSignal makeupItemClickSignal { get; set; }
    [Inject]
    public GameRecordStateModel recordStateModel { get; set; }
    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }
    [Inject]
    public MakeupCleanItemSignal _cleanItemSignal { get; set; }
    [Inject]
    public GameGlobalData gameGlobalData { get; set; }
    [Inject]
    public GameRoleStateModel RoleStateModel { get; set; }
    [Inject]
    public CocoRoleControl roleControl { get; set; }

    [Inject]
    public ITallenorMakeupData makeupData { get; set; }

    //all role makeup
    protected List<string> MakeupHistory = new List<string>();

    /// <summary>
    /// Calls base first, then subscribes the item click and clear tag handlers; RemoveListeners
    /// undoes both.
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        // 监听UI界面上的按钮点击动作
        makeupItemClickSignal.AddListener(OnMakeupItemClick);
        // The clear tag only gets stored here and is matched later in PlayFaceEffect.
        _cleanItemSignal.AddListener(ClearTag);
    }

    protected override void Start()
    {
        base.Start();
        InitClearParticle();
        // Read from this same GameObject; AddDress, SetZoom and RemoveMakeupItem use it, so clicks
        // handled before Start would find it unset.
        SceneManage = transform.GetComponent<HairSalonSceneManager>();

    }
    [SerializeField]
    private GameObject clearEffects;
    private HairSalonSceneManager SceneManage;
    /// <summary>
    /// Collects every MakeUpParticleClearTag under clearEffects; when no clearEffects is assigned
    /// the array stays null and PlayFaceEffect returns early.
    /// </summary>
    private void InitClearParticle()
    {
        if (clearEffects == null)
        {
            return;
        }
        ParticleClearTags = clearEffects.GetComponentsInChildren<MakeUpParticleClearTag>();
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        makeupItemClickSignal.RemoveListener(OnMakeupItemClick);
        _cleanItemSignal.RemoveListener(ClearTag);
    }
    /// <summary>
    /// Filled once by InitClearParticle and scanned on every PlayFaceEffect call.
    /// </summary>
    MakeUpParticleClearTag[] ParticleClearTags;

    TallenorMakeupCategory m_category;
    private void ClearTag(MakeupClearTag clearTag)
    {
        _clearTag = clearTag;
    }
    /// <summary>
    /// Last tag dispatched by the clean item signal; compared against each particle tag's m_tag.
    /// </summary>
    MakeupClearTag _clearTag;
    /// <summary>
    /// 接受按钮点击事件
    /// </summary>
    /// <param name="button"></param>
    public void OnMakeupItemClick(MakeupItemButton button)
    {
        // Signal entry point; always plays the effect.
        OnMakeupItemClick(button, true);
    }

    public void OnMakeupItemClick(MakeupItemButton button, bool pShowEffect = true)
    {
        if (button == null) return;
        // A click on a selected button acts as a toggle off; the item's key goes into the history
        // before removal, so a removed item still makes IsRoleMakeuped return true.
        if (button.GetSelectState())
        {
            // 移除
            AddMakeupHistory(button.MakeupItemData);
            RemoveMakeupItem(button);
            return;
        }
        // Must be set before Paint and PlayPaintEndEffect, because both read m_CurrItemData rather
        // than the button.
        m_CurrItemData = button.MakeupItemData;

        Paint(m_CurrItemData);

        gameGlobalData.AddMakeupItem(m_CurrItemData, button.MakeupItemData.Category);
        // Runs before OnItemButtonWork on purpose: SetSelectButton inside it also adds the history
        // key, so in the other order AddMakeupHistory here would find the key already present and
        // no stars would be generated.
        PlayPaintEndEffect();
        OnItemButtonWork(button, pShowEffect);

        // The camera moves last, after the item is dressed and selected.
        SetZoom(button);
    }
    /// <summary>
    /// 按照索引设置编辑器数据，找到按钮触发 推动技能进度.
    /// </summary>
    public void Paint(GameCharacterMakeupData pData)
    {
        // Acts only on painting categories: it looks up the category and the item whose m_Index
        // matches, and skips whichever lookup comes back null, so an unknown index sets the
        // category but paints nothing.
        if (GameMakeupData.IsPaintingType(pData.m_CurMakeupCategory))
        {
            var cat = makeupData.GetCategoryData(pData.m_CurMakeupCategory);
            var items = makeupData.GetItemList(pData.m_CurMakeupCategory);
            var item = items.Find((x) => { return x.m_Index == pData.m_Index; });
            if (cat != null)
            {
                SetCategoryData(cat);
            }

            if (item != null)
            {
                SetItemData(item);
                Paint(item);
            }

        }
    }
    /// <summary>
    /// 按照索引设置编辑器数据，找到按钮触发 推动技能进度.
    /// </summary>
    private void Paint(TallenorMakeupItemData pData)
    {
        // Does nothing for non-painting categories; otherwise passes m_CurrItemData to the current
        // executor and paints at once.
        if (GameMakeupData.IsPaintingType(pData.Category))
        {
            m_CurrControlExecutor.OnCategoryItemChanged(m_CurrItemData);
            m_CurrControlExecutor.PaintDirectly();
        }
    }
    public override void PlayPaintEffect()
    {
        base.PlayPaintEffect();
        // With Direct painting the drag button is run through the normal select and dress path, so
        // SetCurDragButton must have been called first.
        if (m_CurrCategoryData.PaintData.paintType == TallenorMakeupPaintType.Direct)
        {
            OnItemButtonWork(m_CurDragButton);
        }
    }

    /// <summary>
    /// History keys look like "Category_Index", so Hair index 2 gives "Hair_2"; returns true only
    /// when the key is new, which lets callers reward first use only.
    /// </summary>
    bool AddMakeupHistory(TallenorMakeupItemData pData)
    {
        string name = pData.Category + "_" + pData.m_Index;
        if (!MakeupHistory.Contains(name))
        {
            MakeupHistory.Add(name);
            return true;
        }
        return false;
    }
    public override void PlayPaintEndEffect()
    {
        base.PlayPaintEndEffect();
        // Stars are dispatched only for an item not seen before; repeat clicks on the same item
        // give nothing.
        if (AddMakeupHistory(m_CurrItemData))
        {
            var Star = 3;
            var count = 35;
            if (m_CurrItemData.m_Index % 3 == 0)
            {
                if (recordStateModel.GetInt(TallenorSceneID.Makeup.ToString()) != 0)
                {
                    count = 25;
                }
            }
            var manual = CocoRoot.GetInstance<GameRecordStateModel>();
            // Star count and rate both come from the level config for the player's current
            // CupidLevel.
            int mineCount = CupidLevelControl.GetInstance().LevelConfig.GetItemTaskCount(manual.CupidLevel);
            var rate = CupidLevelControl.GetInstance().LevelConfig.GetItemTaskRate(manual.CupidLevel);
            // The rate is cut to int by the cast, so a rate of 2.7 is sent as 2; the position is
            // always Vector3.zero.
            generateStarSingal.Dispatch(mineCount, (int)rate, Vector3.zero);
        }
    }
    /// <summary>
    /// Lets the click sound play once per PlayFaceEffect pass; it is cleared at the first matching
    /// tag and set back to true after the loop.
    /// </summary>
    public bool one = true;
    protected override void PlayFaceEffect()
    {
        base.PlayFaceEffect();
        if (ParticleClearTags == null) return;
        foreach (var item in ParticleClearTags)
        {
            // Only particles whose tag equals the last tag received by ClearTag react.
            if (item.m_tag == _clearTag)
            {
                if (one)
                {
                    one = false;
                    CocoAudio.PlaySound(CocoAudioID.Button_Click_03, false);
                }
                Debug.LogError(item.m_tag + "vvvvvvv" + _clearTag);
                // A system that is already playing ends the method without being restarted.
                if (item.transform.GetComponent<ParticleSystem>().isPlaying)
                {
                    return;
                }
                item.transform.GetComponent<ParticleSystem>().Play();
            }
        }
        one = true;

    }

    public static void SetRandomEye(CocoRoleEntity role)
    {
        Material eyeMaterials = role.Body.GetRenderer(CocoRoleRendererID.EyeBall).material;
        // Random.Range with int bounds excludes the upper bound, so this yields 1 to 10; d3 pads
        // to three digits, e.g. 7 becomes "eyecolor_007".
        string stringformat = string.Format("texture/eye/eyecolor_{0:d3}", Random.Range(0, 10) + 1);

        eyeMaterials.mainTexture = Resources.Load<Texture2D>(stringformat);
    }
    /// <summary>
    /// Accessory indices listed here make SetZoom pick the near camera; every other accessory index
    /// stays far.
    /// </summary>
    private List<int> _GirlFarAccessary = new List<int> { 4, 5, 6 };
    private List<int> _BoyFarAccessary = new List<int> { 2, 3, 4, 5 };
    /// <summary>
    /// True once any item key has been added, whether by selecting or by toggling off.
    /// </summary>
    public bool IsRoleMakeuped()
    {
        return MakeupHistory.Count != 0;
    }

    public void SetCurDragButton(MakeupItemButton button)
    {
        // Stored for PlayPaintEffect, which selects this button when painting is Direct.
        m_CurDragButton = button;
        SetItemData(button.MakeupItemData);
    }

    /// <summary>
    /// 单独针对与选中按钮进行逻辑操作.
    /// 
    /// 开启技能进值 将此方法放在Drop中执行
    /// </summary>
    private void OnItemButtonWork(MakeupItemButton button, bool pShowEffect = true)
    {
        // Records the item under its own category; a boy hair color is also stored as the beard
        // and moustache color so facial hair follows the hair.
        MakeupRoleData.Instance.SetData(button.MakeupItemData, button.MakeupItemData.Category);
        if (button.MakeupItemData.Category == TallenorMakeupCategory.BoyHairColor)
        {
            MakeupRoleData.Instance.SetData(button.MakeupItemData, TallenorMakeupCategory.BoyMoustacheColor);
            MakeupRoleData.Instance.SetData(button.MakeupItemData, TallenorMakeupCategory.BoyBeardColor);
        }
        // Selection runs before dressing; it also adds the history key.
        SetSelectButton(button);

        // 上妆
        AddDress(button.MakeupItemData, button.MakeupItemData.Category);
    }

    private void SetZoom(MakeupItemButton button)
    {
        // far starts true. Accessories go near only when their index is in the matching list, e.g.
        // girl accessory index 5 gives far = false. Any other category found in
        // SceneManage.farCameraCategory also gives far = false.
        TallenorMakeupCategory category = button.MakeupItemData.Category;
        bool far = true;
        if (category == TallenorMakeupCategory.Accessories)
        {
            far = !_GirlFarAccessary.Contains(button.MakeupItemData.m_Index);
        }
        else if (category == TallenorMakeupCategory.Accessories_Boy)
        {
            far = !_BoyFarAccessary.Contains(button.MakeupItemData.m_Index);
        }
        else if (SceneManage.farCameraCategory.Contains(category))
        {
            far = false;
        }
        SceneManage.CameraCharacter(far, category);

    }


    public void SetSelectButton(MakeupItemButton button)
    {
        button.SetSelected();
        var cate = button.MakeupItemData.Category;

        // The four color categories share one selection slot: the old color button is unselected
        // unless it is the same button.
        if (cate == TallenorMakeupCategory.BoyHairColor ||
             cate == TallenorMakeupCategory.GirlHairColor ||
            cate == TallenorMakeupCategory.BoyBeardColor ||
            cate == TallenorMakeupCategory.BoyMoustacheColor)
        {
            if (m_SelectHairButton != null && m_SelectHairButton != button)
            {
                m_SelectHairButton.SetUnselected();
            }
            m_SelectHairButton = button;
        }
        else
        {
            // Accessory, hat, necklace and earring buttons never unselect the previous one, so
            // several stay selected at once, yet m_SelectedButton still moves to the newest
            // button.
            if (cate == TallenorMakeupCategory.Accessories ||
                cate == TallenorMakeupCategory.Accessories_Boy ||
                cate == TallenorMakeupCategory.GirlHat||
                cate == TallenorMakeupCategory.GirlNecklace ||
                cate == TallenorMakeupCategory.GirlEarring) { } //针对配饰二个界面调整
            else if (m_SelectedButton != null && m_SelectedButton != button)
            {
                m_SelectedButton.SetUnselected();
            }
            m_SelectedButton = button;
        }
        // Selecting counts as using the item, so OnClear and the toggle paths also add history
        // keys.
        AddMakeupHistory(button.MakeupItemData);
    }

    protected override void OnClear(TallenorMakeupCategory _category)
    {
        // Without a UI control, clearing stops before base.OnClear runs.
        if (m_UIControl == null) return;

        base.OnClear(_category);
        // Resets the category to index 0 and selects that button, so after a clear the default
        // item shows as chosen.
        MakeupRoleData.Instance.SetData(_category, 0);
        MakeupItemButton button = m_UIControl.GetItemButton(_category, 0);
        SetSelectButton(button);
    }

    /// <summary>
    /// 改变眉毛或眼珠贴图
    /// </summary>
    public static void ChangeMakeupTexture(CocoRoleEntity pRole, TallenorMakeupCategory category, int pIndx)
    {
        // Eyebrow swaps the eyebrow texture and any other category swaps the eyeball texture.
        // Files are numbered from one, so pIndx 0 loads "eyebrow_001". The loaded texture is
        // instantiated, so the material gets its own copy.
        if (category == TallenorMakeupCategory.Eyebrow)
        {
            SkinnedMeshRenderer smr = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBrow);
            Material mat = smr.material;

            string str = string.Format("texture/eyebrow/eyebrow_{0:d3}", (pIndx + 1));
            mat.mainTexture = Instantiate<Texture>(Resources.Load<Texture>(str));
        }
        else
        {
            SkinnedMeshRenderer smr = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBall);
            Material mat = smr.material;

            string str = string.Format("texture/eye/eye_{0:d3}", (pIndx + 1));
            mat.mainTexture = Instantiate<Texture>(Resources.Load<Texture>(str));

        }
    }
    #region 穿戴
    /// <summary>
    /// 穿戴
    /// </summary>
    /// <param name="pData"></param>
    private void AddDress(TallenorMakeupItemData pData, TallenorMakeupCategory category)
    {
        // Dress item categories build a dress id, while color and skin categories change the role
        // directly and leave the id empty, which ends the method before any dressing.
        string tDressId = string.Empty;
        int index = pData.m_Index;
        switch (pData.Category)
        {
            case TallenorMakeupCategory.Beards:
            case TallenorMakeupCategory.Moustache:
                // Most dress ids use index + 1, so Beards index 0 asks GetDressId for 1; Hair
                // below passes the index unchanged.
                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.Hair_Boy:

                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.Hair:

                tDressId = GameMakeupData.GetDressId(pData.Category, index);
                break;
            case TallenorMakeupCategory.Accessories:
            case TallenorMakeupCategory.Accessories_Boy:
                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.GirlHairColor:
            case TallenorMakeupCategory.BoyHairColor:
                // Color takes effect at once through the role tool, with no dress item.
                GameCreateRoleTool.Instance.ChangeHairColorInMakeUp(SceneManage.CurRole, pData.m_Index);
                break;
            case TallenorMakeupCategory.BoyBeardColor:
                GameCreateRoleTool.Instance.ChangeBeardColor(SceneManage.CurRole, pData.m_Index);
                break;
            case TallenorMakeupCategory.BoyMoustacheColor:
                GameCreateRoleTool.Instance.ChangeMoustache(SceneManage.CurRole, pData.m_Index);
                break;
            case TallenorMakeupCategory.BoyHat:
                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.GirlHat:

                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.BoySkinColor:
                // Skin color goes through the home data path with the matching boy or girl home
                // category.
                GameCreateRoleTool.Instance.SetHomeData(SceneManage.CurRole, HomeCategory.Boy_SkinColor, index);
                break;
            case TallenorMakeupCategory.GirlSkinColor:
                GameCreateRoleTool.Instance.SetHomeData(SceneManage.CurRole, HomeCategory.Girl_SkinColor, index);
                break;
            case TallenorMakeupCategory.GirlNecklace:
                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.GirlEarring:
                tDressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            default:
                break;

        }
        if (string.IsNullOrEmpty(tDressId))
        {
            return;
        }
        // The rest runs in the callback after the dress item is added, with pModel the model that
        // was added.
        SceneManage.CurRole.Dress.AddDressItem(tDressId, (pModel) =>
        {
            switch (pData.Category)
            {
                case TallenorMakeupCategory.Accessories:
                case TallenorMakeupCategory.Accessories_Boy:
                    // Accessory renderers get a particle effect with small particles; a renderer
                    // whose object name contains "necklace" also applies the necklace morph.
                    m_UIControl.SetAccessaryEnable(pData.Category);

                    pModel.ItemRenderers.ForEach((smr) =>
                    {
                        var tEffect = TallenorSkinnedMeshEffect.Create(smr);
                        tEffect.particleSizeMin = 0.01f;
                        tEffect.particleSizeMax = 0.015f;
                        if (smr.gameObject.name.Contains(("necklace")))
                        {
                            GameCreateRoleTool.Instance.SetNecklaceMorph(SceneManage.CurRole);
                        }
                    });
                    break;
                case TallenorMakeupCategory.GirlHat:
                case TallenorMakeupCategory.BoyHat:
                    // Hats reapply the hair morph once the hat is on.
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);
                    break;
                case TallenorMakeupCategory.Hair:
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);
                    // The new hair model takes the hair color stored in MakeupRoleData, so a color
                    // chosen earlier survives a hair change; beards and moustaches do the same
                    // with their own color.
                    GameCreateRoleTool.Instance.ChangeHairColorInMakeUp(SceneManage.CurRole, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.GirlHairColor));
                    break;
                case TallenorMakeupCategory.Hair_Boy:
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);
                    GameCreateRoleTool.Instance.ChangeHairColorInMakeUp(SceneManage.CurRole, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyHairColor));
                    break;
                case TallenorMakeupCategory.Beards:
                    GameCreateRoleTool.Instance.ChangeBeardColor(SceneManage.CurRole, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyBeardColor));
                    break;
                case TallenorMakeupCategory.Moustache:
                    GameCreateRoleTool.Instance.ChangeMoustache(SceneManage.CurRole, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyMoustacheColor));
                    break;
                default:
                    break;

            }
            // Copies every dress id of the current role into the mission's main entity, replacing
            // the old list; SaveMission is called even when there is no current mission.
            MissionData curMission = MissionController.GetInstance().GetCurMissionData();
            if (curMission != null)
            {
                GameRoleDB roleDB = curMission.GetMainEntity();
                roleDB.dressupData.Clear();
                roleDB.dressupData.AddRange(SceneManage.CurRole.Dress.GetAllDressIds());
            }

            MissionController.GetInstance().SaveMission();

        });
    }
    /// <summary>
    /// 脱掉
    /// </summary>
    /// <param name="pData"></param>
    private void RemoveMakeupItem(MakeupItemButton pData)
    {
        //限制颜色不能重选 出迟按钮代码
        if (pData.MakeupItemData.Category != TallenorMakeupCategory.BoyHairColor &&
            pData.MakeupItemData.Category != TallenorMakeupCategory.GirlHairColor &&
            pData.MakeupItemData.Category != TallenorMakeupCategory.BoyBeardColor &&
            pData.MakeupItemData.Category != TallenorMakeupCategory.BoyMoustacheColor)
        {
            // Runs when a selected button is clicked again. Color buttons stay selected because a
            // color cannot be deselected, only replaced by another color.
            pData.SetUnselected();
        }
        // Built with index + 1 and used only by the beard and moustache case.
        string tDressId = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);

        switch (pData.MakeupItemData.Category)
        {
            case TallenorMakeupCategory.Beards:
            case TallenorMakeupCategory.Moustache:
                SceneManage.CurRole.Dress.RemoveDressItem(tDressId, null);
                MakeupRoleData.Instance.Remove(pData.MakeupItemData.Category);
                if (pData.MakeupItemData.Category == TallenorMakeupCategory.Beards)
                {
                    // After removal the beard or moustache color is reset to the current boy hair
                    // color index.
                    MakeupRoleData.Instance.SetData(TallenorMakeupCategory.BoyBeardColor, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyHairColor));
                }
                else if (pData.MakeupItemData.Category == TallenorMakeupCategory.Moustache)
                {
                    MakeupRoleData.Instance.SetData(TallenorMakeupCategory.BoyMoustacheColor, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyHairColor));
                }
                break;
            case TallenorMakeupCategory.Accessories:
            case TallenorMakeupCategory.Accessories_Boy:

                string DressId = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);
                // The UI and necklace morph are refreshed only after the dress item is gone.
                SceneManage.CurRole.Dress.RemoveDressItem(DressId, () =>
                {
                    m_UIControl.SetAccessaryEnable(pData.MakeupItemData.Category);
                    GameCreateRoleTool.Instance.SetNecklaceMorph(SceneManage.CurRole);

                });
                break;
            case TallenorMakeupCategory.GirlHat:          
            case TallenorMakeupCategory.BoyHat:
                string hatId = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);
                SceneManage.CurRole.Dress.RemoveDressItem(hatId, () =>
                {
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);

                });
                break;
            case TallenorMakeupCategory.Hair:
            case TallenorMakeupCategory.Hair_Boy:
                //移除头发返回去原型头发 
                var tempItem = m_UIControl.GetItemButton(pData.MakeupItemData.Category, 0);
                // Hair cannot simply be removed: the index 0 button is clicked without effect,
                // which dresses the base hair.
                OnMakeupItemClick(tempItem, false);
                break;
            case TallenorMakeupCategory.GirlHairColor:
            case TallenorMakeupCategory.BoyHairColor:
                // 颜色变化在下一个染发时执行替换
                // 应当添加到历史记录中，不可移除

                return;
            case TallenorMakeupCategory.Eyecolor_Boy:
            case TallenorMakeupCategory.boy_eyebrow:
            case TallenorMakeupCategory.Eyebrow:
            case TallenorMakeupCategory.Eyecolor:
                // Eye and eyebrow removal resets the category to index 0 and then applies that
                // button's item.
                MakeupRoleData.Instance.SetData(pData.MakeupItemData.Category, 0);
                MakeupItemButton Button = m_UIControl.GetItemButton(pData.MakeupItemData.Category, 0);
                OnMakeupItemClick(Button, false);

                break;
            case TallenorMakeupCategory.BoySkinColor:
            case TallenorMakeupCategory.GirlSkinColor:

                // Skin color reverts by applying the index 0 skin button without effect.
                MakeupItemButton SkinButton = m_UIControl.GetItemButton(pData.MakeupItemData.Category, 0);
                OnMakeupItemClick(SkinButton, false);
                break;
            case TallenorMakeupCategory.GirlNecklace:
                string GirlNecklace = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);
                // Necklace and earring removal reapplies the hair morph after the item is taken
                // off.
                SceneManage.CurRole.Dress.RemoveDressItem(GirlNecklace, () =>
                {
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);

                });
                break;
            case TallenorMakeupCategory.GirlEarring:
                string GirlEarring = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);
                SceneManage.CurRole.Dress.RemoveDressItem(GirlEarring, () =>
                {
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);

                });
                break;
            default:
                //清妆
                MakeupRoleData.Instance.Remove(pData.MakeupItemData.Category);
                gameGlobalData.RemoveMakeupItem(pData.MakeupItemData.Category);
                base.OnClear(pData.MakeupItemData.Category);

                break;

        }
    }

    #endregion
}
