/*
 * Drives the makeup scene's item buttons. A click on an unselected button paints the item when its
 * category is a painting type, records it in the global and role makeup data, awards stars the
 * first time that item is used, applies it to the role and moves the camera. A click on a selected
 * button takes the item off again. The class keeps two selection slots, one for hair and
 * facial-hair colours and one for everything else, plus a history of category/index keys that
 * drives star awards and IsRoleMakeuped. SceneManage comes from Start, so item clicks must not run
 * before Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;
using Game;
using System;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;

public class MakeupNewControl : TallenorMakeupControl
{


    /// <summary>
    /// 选中的按钮
    /// </summary>
    MakeupItemButton m_SelectedButton;

    /// <summary>
    /// 当前拖拽的按钮
    /// </summary>
    MakeupItemButton m_CurDragButton;

    /// <summary>
    /// 选中的头发按钮
    /// </summary>
    private MakeupItemButton m_SelectHairButton;

    /// <summary>
    /// 记录下该次化妆的历史，用来计算是否获得星星奖励
    /// </summary>
    protected List<string> MakeupHistory = new List<string>();


    [SerializeField]
    MakeupEffectControl m_EffectControl;

    [SerializeField]
    GameMakeupUIControl m_UIControl;

    [Inject]
    public MakeupItemClickSignal makeupItemClickSignal { get; set; }

    [Inject]
    public GameRecordStateModel recordStateModel { get; set; }
   

    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }

    [Inject]
    public MakeupCleanItemSignal _cleanItemSignal { get; set; }

    [SerializeField]
    private GameObject clearEffects;

    /// <summary>
    /// Fetched in Start from this same GameObject. Zoom, dressing and removal all read CurRole or
    /// camera settings through it.
    /// </summary>
    GameMakeupSceneManage SceneManage;

    /// <summary>
    /// Stays null when clearEffects is not assigned, and PlayFaceEffect then does nothing beyond
    /// its base call.
    /// </summary>
    MakeUpParticleClearTag[] ParticleClearTags;

    TallenorMakeupCategory m_category;

    /// <summary>
    /// The last tag received from the clean-item signal. PlayFaceEffect plays only the particles
    /// carrying this tag.
    /// </summary>
    MakeupClearTag _clearTag;
    [Inject]
    public GameGlobalData gameGlobalData { get; set; }

    [Inject]
    public GameRoleStateModel RoleStateModel { get; set; }

    [Inject]
    public CocoRoleControl roleControl { get; set; }

    [Inject]
    public ITallenorMakeupData makeupData { get; set; }


    protected override void AddListeners()
    {
        base.AddListeners();
        // The signal resolves to the one-argument overload, so clicks that come from the signal
        // always show the effect.
        makeupItemClickSignal.AddListener(OnMakeupItemClick);
        _cleanItemSignal.AddListener(ClearTag);

    }
    protected override void Start()
    {
        base.Start();
        InitClearParticle();

        SceneManage = transform.GetComponent<GameMakeupSceneManage>();
    }


    void InitClearParticle()
    {
        if (clearEffects == null)
            return;

        ParticleClearTags = clearEffects.GetComponentsInChildren<MakeUpParticleClearTag>();
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        makeupItemClickSignal.RemoveListener(OnMakeupItemClick);
        _cleanItemSignal.RemoveListener(ClearTag);

    }


    void ClearTag(MakeupClearTag clearTag)
    {
        _clearTag = clearTag;
    }


    /// <summary>
    /// 点击每一个商品
    /// </summary>
    public void OnMakeupItemClick(MakeupItemButton button)
    {
        // The overload with the flag can't stand in here, because the signal needs a method with
        // exactly one parameter.
        OnMakeupItemClick(button, true);
    }

    /// <summary>
    /// 是否要播放动画效果
    /// </summary>
    /// <param name="button"></param>
    /// <param name="pShowEffect">If set to <c>true</c> p show effect.</param>
    public void OnMakeupItemClick(MakeupItemButton button, bool pShowEffect = true)
    {
        if (button == null) return;

        // A selected button acts as a toggle. The item is logged to history so IsRoleMakeuped
        // reports it, and it is then removed instead of being applied again.
        if (button.GetSelectState())
        {
            AddMakeupHistory(button.MakeupItemData);
            RemoveMakeupItem(button);
            return;
        }

        // The private Paint and PlayPaintEndEffect both read m_CurrItemData rather than a
        // parameter, so it must be set before either runs.
        m_CurrItemData = button.MakeupItemData;

        Paint(m_CurrItemData);
        gameGlobalData.AddMakeupItem(m_CurrItemData, button.MakeupItemData.Category);
        // The star check has to run before OnItemButtonWork. SetSelectButton also calls
        // AddMakeupHistory, and once the key exists AddMakeupHistory returns false, so no stars
        // would be awarded.
        PlayPaintEndEffect();
        OnItemButtonWork(button, pShowEffect);
        SetZoom(button);
    }

    /// <summary>
    /// Non-painting categories fall through silently. For painting types, the category settings and
    /// the item with the same m_Index are looked up, and the item is painted only if one is found.
    /// </summary>
    public void Paint(GameCharacterMakeupData pData)
    {
        if (GameMakeupData.IsPaintingType(pData.m_CurMakeupCategory))
        {
            TallenorMakeupCategoryData categoryData = makeupData.GetCategoryData(pData.m_CurMakeupCategory);
            List<TallenorMakeupItemData> itemList = makeupData.GetItemList(pData.m_CurMakeupCategory);
            TallenorMakeupItemData data1 = itemList.Find((TallenorMakeupItemData item) => { return item.m_Index == pData.m_Index; });
            if (categoryData != null)
            {
                SetCategoryData(categoryData);
            }
            if (data1 != null)
            {
                SetItemData(data1);
                Paint(data1);
            }
        }
    }

    /// <summary>
    /// pData only gates on category. The executor receives m_CurrItemData, so that field must
    /// already hold the clicked item.
    /// </summary>
    void Paint(TallenorMakeupItemData pData)
    {
        if (GameMakeupData.IsPaintingType(pData.Category))
        {
            m_CurrControlExecutor.OnCategoryItemChanged(m_CurrItemData);
            m_CurrControlExecutor.PaintDirectly();
        }
    }

    public override void PlayPaintEffect()
    {
        base.PlayPaintEffect();

        // GetComponentInChildren returns null when no MakeupGuideControl exists under this object.
        GetComponentInChildren<MakeupGuideControl>().StopFinger();
        // Swipe painting starts with a drag, not a click, so the button stored by SetCurDragButton
        // is selected and dressed here instead.
        if (m_CurrCategoryData.PaintData.paintType == TallenorMakeupPaintType.SwipeType)
        {
            OnItemButtonWork(m_CurDragButton);
        }
    }

    /// <summary>
    /// Returns true only when the key is new. For example, a category named Eyebrow with m_Index 2
    /// gives the key "Eyebrow_2", and the second call with the same item returns false.
    /// </summary>
    private bool AddMakeupHistory(TallenorMakeupItemData pData) 
    {
        string sign = pData.Category + "_" + pData.m_Index;
        if (!MakeupHistory.Contains(sign))
        {
            MakeupHistory.Add(sign);
            return true;
        }

        return false;
    }

 

    /// <summary>
    /// 绘画完成，得星星
    /// </summary>
    public override void PlayPaintEndEffect()
    {
        base.PlayPaintEndEffect();

        // Stars are sent only on the first paint of each category/index pair.
        if (AddMakeupHistory(m_CurrItemData))
        {
       
            int ratio = 3;
            int count = 35;
            if (m_CurrItemData.m_Index % 3 == 0)
            {
                count = this.recordStateModel.GetInt(TallenorSceneID.Makeup.ToString()) != 0 ? 25 : 35;
                ratio = 3;
            }
            // The star count and rate come from the level config for the record model's current
            // CupidLevel. They are dispatched with a zero position.
            GameRecordStateModel recordModel = CocoRoot.GetInstance<GameRecordStateModel>();

            int sendCount = Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetItemTaskCount(recordModel.CupidLevel);
            int rate = (int)Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetItemTaskRate(recordModel.CupidLevel);
            this.generateStarSingal.Dispatch(sendCount, rate, Vector3.zero);
        }
    }
    ParticleSystem _ParticleSystem;
   
    /// <summary>
    /// Lets the click sound play at most once per PlayFaceEffect pass. It is reset only when the
    /// loop finishes.
    /// </summary>
    public bool one = true;
    protected override void PlayFaceEffect()
    {
        base.PlayFaceEffect();

        if (ParticleClearTags == null)
            return;

        foreach (var item in ParticleClearTags)
        {
            if (item.m_tag == _clearTag)
            {
                if (one == true)
                {
                    one = false;
                    CocoAudio.PlaySound(CocoAudioID.Button_Click_03, false);
                }

                Debug.LogError(item.m_tag + "vvvvvvv" + _clearTag);
                if (item.transform.GetComponent<ParticleSystem>().isPlaying == true)
                {

                    return;
                }
                else
                {
                    item.transform.GetComponent<ParticleSystem>().Play();
                }
            }
        }
        one = true;
    }
    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so the value is 0 to 9. Adding one gives
    /// 1 to 10, and {0:d3} pads it, for example 7 becomes eyecolor_007. Reading .material gives
    /// this renderer its own material instance.
    /// </summary>
    public static void SetRandomEye(CocoRoleEntity role)
    {
        Material eyeball = role.Body.GetRenderer(CocoRoleRendererID.EyeBall).material;

        string randomEyePath = string.Format("texture/eye/eyecolor_{0:d3}", UnityEngine.Random.Range(0, 10) + 1);
        eyeball.mainTexture = Resources.Load<Texture2D>(randomEyePath);
    }

    public bool IsRoleMakeuped()
    {
        return MakeupHistory.Count != 0;
    }

    /// <summary>
    /// Needed before a swipe paint ends, because PlayPaintEffect selects whatever button is stored
    /// here.
    /// </summary>
    public void SetCurDragButton(MakeupItemButton button)
    {
        m_CurDragButton = button;
        SetItemData(button.MakeupItemData);
    }

    /// <summary>
    /// Stores the choice in MakeupRoleData, updates the selection slots, then applies the item to
    /// the role model.
    /// </summary>
    void OnItemButtonWork(MakeupItemButton button, bool pShowEffect = true)
    {       
        MakeupRoleData.Instance.SetData(button.MakeupItemData, button.MakeupItemData.Category);
        // Boy hair colour is copied to the moustache and beard colour slots, so facial hair
        // follows the hair colour until one of them is set separately.
        if (button.MakeupItemData.Category == TallenorMakeupCategory.BoyHairColor)
        {
            MakeupRoleData.Instance.SetData(button.MakeupItemData, TallenorMakeupCategory.BoyMoustacheColor);
            MakeupRoleData.Instance.SetData(button.MakeupItemData, TallenorMakeupCategory.BoyBeardColor);
        }
        SetSelectButton(button);
        AddDress(button.MakeupItemData,button.MakeupItemData.Category);
    }

    /// <summary>
    /// Accessory indexes listed here frame the camera at the far view. For example, a girl
    /// accessory with m_Index 5 sets isClose to false, while index 1 keeps the close-up.
    /// </summary>
    List<int> _GirlFarAccessary = new List<int>() { 4, 5, 6 };
    List<int> _BoyFarAccessary = new List<int>() { 2, 3, 4, 5 };

    void SetZoom(MakeupItemButton button)
    {
        var category = button.MakeupItemData.Category;
        // The close view is the default. Accessory categories decide only by index, so
        // farCameraCategory is consulted only for other categories.
        var isClose = true;
        
        if (category == TallenorMakeupCategory.Accessories)
        {
            isClose = !_GirlFarAccessary.Contains(button.MakeupItemData.m_Index);
        }
        else if(category == TallenorMakeupCategory.Accessories_Boy)
        {
            isClose = !_BoyFarAccessary.Contains(button.MakeupItemData.m_Index);
        }
        else if (SceneManage.farCameraCategory.Contains(category))
        {
            isClose = false;
        }
        
        SceneManage.CameraCharacter(isClose, category);
    }

    public void SetSelectButton(MakeupItemButton button)
    {
        button.SetSelected();

        //if do not Comparer hair
        var ignoreItems = new [] 
        { 
            TallenorMakeupCategory.BoyHairColor,
            TallenorMakeupCategory.GirlHairColor,
            TallenorMakeupCategory.BoyBeardColor,
            TallenorMakeupCategory.BoyMoustacheColor,

        };
       
        var category = button.MakeupItemData.Category;
        
        // A plain array implements IList, and Contains compares the enum values by Equals.
        if ((ignoreItems as IList).Contains(category))
        {
            // Colour categories share their own slot, so picking a hair colour never unselects the
            // chosen hairstyle or other item.
            if (m_SelectHairButton != null && m_SelectHairButton != button)
            {
                m_SelectHairButton.SetUnselected();
            }

            m_SelectHairButton = button;
        }
        else
        {
            // Accessories allow several at once, so the previous button is left selected. The
            // accessory still becomes m_SelectedButton, and the next non-accessory pick will
            // unselect it.
            if (category == TallenorMakeupCategory.Accessories//配饰多选
                    || category == TallenorMakeupCategory.Accessories_Boy)
            {
                
            }
            else if (m_SelectedButton != null && m_SelectedButton != button)
            {
                m_SelectedButton.SetUnselected();
            }
            
            m_SelectedButton = button;
        }

        AddMakeupHistory(button.MakeupItemData);
    }

    protected override void OnClear(TallenorMakeupCategory _category)
    {
        // Without the UI control no fallback button can be found, so even the base clear is
        // skipped.
        if (m_UIControl == null)
            return;
        base.OnClear(_category);

        // After a clear, the category falls back to the item at index 0 in both the role data and
        // the button selection.
        MakeupRoleData.Instance.SetData(_category, 0);
        MakeupItemButton tButton = m_UIControl.GetItemButton(_category, 0);
        SetSelectButton(tButton);
    }

    public static void ChangeMakeupTexture(CocoRoleEntity pRole, TallenorMakeupCategory category, int pIndx)
    {
        Texture texture;
        Material material;

        // Only Eyebrow gets its own texture path. Every other category writes an eye texture to
        // the eyeball renderer. An index of 0 loads eyebrow_001 or eye_001.
        switch (category)
        {
            case TallenorMakeupCategory.Eyebrow:
                SkinnedMeshRenderer eyebrow = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBrow);
                material = eyebrow.material;
                // Instantiate copies the loaded asset, so the material gets its own texture object
                // rather than the shared resource.
                texture = UnityEngine.Object.Instantiate<Texture>(Resources.Load<Texture>(string.Format("texture/eyebrow/eyebrow_{0:d3}", (int)pIndx + 1)));
                break;
            default:
                SkinnedMeshRenderer eyes = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBall);
                material = eyes.material;
                texture = UnityEngine.Object.Instantiate<Texture>(Resources.Load<Texture>(string.Format("texture/eye/eye_{0:d3}", (int)pIndx + 1)));
                break;
        }

        material.mainTexture = texture;
    }

    void AddDress(TallenorMakeupItemData pData, TallenorMakeupCategory category)
    {        
        string dressId = string.Empty;
        int index = pData.m_Index;
        // Most model categories look up the dress id with index + 1. Girl Hair passes the index
        // unchanged, so index 0 maps to GetDressId(Hair, 0) while boy hair 0 maps to
        // GetDressId(Hair_Boy, 1). Colour and skin categories are applied to the role directly and
        // leave dressId empty.
        switch (pData.Category)
        {
            case TallenorMakeupCategory.Beards:
            case TallenorMakeupCategory.Moustache:
                dressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.Hair_Boy:
                dressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.Hair:
                dressId = GameMakeupData.GetDressId(pData.Category, index);
                break;
            case TallenorMakeupCategory.Accessories:
            case TallenorMakeupCategory.Accessories_Boy:
                dressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.GirlHairColor:
            case TallenorMakeupCategory.BoyHairColor:
               GameCreateRoleTool.Instance.ChangeHairColorInMakeUp(SceneManage.CurRole, pData.m_Index);
                break;
            case TallenorMakeupCategory.BoyBeardColor:
                GameCreateRoleTool.Instance.ChangeBeardColor(SceneManage.CurRole, pData.m_Index);
                break;
            case TallenorMakeupCategory.BoyMoustacheColor:
                GameCreateRoleTool.Instance.ChangeMoustache(SceneManage.CurRole, pData.m_Index);
                break;
            case TallenorMakeupCategory.BoyHat:
                dressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.GirlHat:
                dressId = GameMakeupData.GetDressId(pData.Category, index + 1);
                break;
            case TallenorMakeupCategory.BoySkinColor:
                GameCreateRoleTool.Instance.SetHomeData(SceneManage.CurRole, HomeCategory.Boy_SkinColor, index);
                break;
            case TallenorMakeupCategory.GirlSkinColor:
                GameCreateRoleTool.Instance.SetHomeData(SceneManage.CurRole, HomeCategory.Girl_SkinColor, index);
                break;
            

        }
        // An empty id means there is no model to load, which covers colour, skin and any category
        // not listed above.
        if (string.IsNullOrEmpty(dressId))
            return;
        // The callback runs after the model item is added. Newly loaded hair, hat and facial-hair
        // models get their morph or stored colour applied again here.
        SceneManage.CurRole.Dress.AddDressItem(dressId, (CocoDressItemModelSet pModel) =>
        {
            switch (category)
            {
                case TallenorMakeupCategory.Accessories:
                case TallenorMakeupCategory.Accessories_Boy:
                    {
                        TallenorSkinnedMeshEffect tEffect;
                        // Called for the category of every accessory added, before the mesh
                        // effects are set up.
                        m_UIControl.SetAccessaryEnable(pData.Category);

                        pModel.ItemRenderers.ForEach((SkinnedMeshRenderer smr) =>
                        {
                            tEffect = TallenorSkinnedMeshEffect.Create(smr);
                            tEffect.particleSizeMin = 0.01f;
                            tEffect.particleSizeMax = 0.015f;

                            // Only renderers whose GameObject name contains "necklace" trigger the
                            // necklace morph.
                            if (smr.gameObject.name.Contains("necklace"))
                            {
                                GameCreateRoleTool.Instance.SetNecklaceMorph(SceneManage.CurRole);
                            }
                        });
                        }
                    break;
                case TallenorMakeupCategory.GirlHat:
                case TallenorMakeupCategory.BoyHat:
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);
                    break;
                case TallenorMakeupCategory.Hair:
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);
                    // The new hair mesh takes the colour index already stored for its hair colour
                    // category, so changing the style keeps the chosen colour.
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
            }

            // The main entity's dress list is replaced with every dress id now on the role. The
            // mission is saved even when no current mission data exists.
            MissionData missionData = Singleton<MissionController>.GetInstance().GetCurMissionData();
            if(missionData != null)
            {
                GameRoleDB mainEntity = missionData.GetMainEntity();
                mainEntity.dressupData.Clear();
                mainEntity.dressupData.AddRange(SceneManage.CurRole.Dress.GetAllDressIds());
            }
            Singleton<MissionController>.GetInstance().SaveMission();
        });     
    }


    /// <summary>
    /// Undoes a selected item. What undo means depends on the category: the model is removed, the
    /// item is reset to index 0, or the item stays as it is.
    /// </summary>
    private void RemoveMakeupItem(MakeupItemButton pData)
    {
        // Colour buttons are never unselected here, so a colour stays chosen after a second click
        // on it.
        if (pData.MakeupItemData.Category != TallenorMakeupCategory.BoyHairColor && pData.MakeupItemData.Category != TallenorMakeupCategory.GirlHairColor && pData.MakeupItemData.Category != TallenorMakeupCategory.BoyBeardColor && pData.MakeupItemData.Category != TallenorMakeupCategory.BoyMoustacheColor)
        {
            pData.SetUnselected();
        }
        // Always uses index + 1. The Hair case below never reads it, so the different offset that
        // girl Hair uses in AddDress does not matter here.
        string dressId = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);
        switch (pData.MakeupItemData.Category)
        {
            case TallenorMakeupCategory.Beards:
            case TallenorMakeupCategory.Moustache:
                SceneManage.CurRole.Dress.RemoveDressItem(dressId);
                MakeupRoleData.Instance.Remove(pData.MakeupItemData.Category);
                // When a beard or moustache is removed, its colour slot is reset to the current
                // boy hair colour index.
                if (pData.MakeupItemData.Category == TallenorMakeupCategory.Beards)
                {
                    MakeupRoleData.Instance.SetData(TallenorMakeupCategory.BoyBeardColor, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyHairColor));
                }
                else if (pData.MakeupItemData.Category == TallenorMakeupCategory.Moustache)
                {
                    MakeupRoleData.Instance.SetData(TallenorMakeupCategory.BoyMoustacheColor, MakeupRoleData.Instance.GetTextureIndex(TallenorMakeupCategory.BoyHairColor));
                }
                break;
            case TallenorMakeupCategory.Accessories:
            case TallenorMakeupCategory.Accessories_Boy:
                string tId = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);
                // The callback updates the accessory UI and necklace morph after the model is
                // gone, because removing a necklace changes the morph.
                SceneManage.CurRole.Dress.RemoveDressItem(tId, () =>
                {
                    m_UIControl.SetAccessaryEnable(pData.MakeupItemData.Category);
                    GameCreateRoleTool.Instance.SetNecklaceMorph(SceneManage.CurRole);
                });
                break;
            case TallenorMakeupCategory.GirlHat:
            case TallenorMakeupCategory.BoyHat:
                string dress = GameMakeupData.GetDressId(pData.MakeupItemData.Category, pData.MakeupItemData.m_Index + 1);

                SceneManage.CurRole.Dress.RemoveDressItem(dress, () =>
                {
                    GameCreateRoleTool.Instance.SetHairMorph(SceneManage.CurRole);
                });
                break;
            // Hair, eye, eyebrow and skin categories can't be empty. Removing one re-applies the
            // item at index 0 without the effect.
            case TallenorMakeupCategory.Hair:
            case TallenorMakeupCategory.Hair_Boy:
                var item1 = m_UIControl.GetItemButton(pData.MakeupItemData.Category, 0);
                OnMakeupItemClick(item1, false);
                break;
            case TallenorMakeupCategory.GirlHairColor:
            case TallenorMakeupCategory.BoyHairColor:                
            case TallenorMakeupCategory.BoyBeardColor:
            case TallenorMakeupCategory.BoyMoustacheColor:
                break;
            case TallenorMakeupCategory.Eyecolor_Boy:
            case TallenorMakeupCategory.boy_eyebrow:
            case TallenorMakeupCategory.Eyebrow:
            case TallenorMakeupCategory.Eyecolor:
                MakeupRoleData.Instance.SetData(pData.MakeupItemData.Category, 0);
                var item2 = m_UIControl.GetItemButton(pData.MakeupItemData.Category, 0);
                OnMakeupItemClick(item2, false);
                break;
            case TallenorMakeupCategory.BoySkinColor:
            case TallenorMakeupCategory.GirlSkinColor:
                var item3 = m_UIControl.GetItemButton(pData.MakeupItemData.Category, 0);
                OnMakeupItemClick(item3, false);
            break;
            default:
            {
                // Painted categories are wiped from the role data and the global data.
                // base.OnClear is called directly, so this class's OnClear override, with its
                // fallback to index 0, is skipped.
                MakeupRoleData.Instance.Remove(pData.MakeupItemData.Category);
                
                gameGlobalData.RemoveMakeupItem(pData.MakeupItemData.Category);
                base.OnClear(pData.MakeupItemData.Category);
                break;
            }
        }
    }
}
