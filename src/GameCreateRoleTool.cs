/*
 * Builds role entities from a stored GameRoleDB record and restyles them afterwards. A lazily
 * created singleton component looks up shared services in Awake. CreateRoleEntity makes a
 * temporary role and applies its dress items; makeup and home settings (skin, face shape, eye and
 * brow textures) are applied only when the dress callback fires. Makeup entries either swap a
 * renderer's main texture, hand hair, beard or moustache colour to HairColorData, or paint onto
 * one of two head layers through paint kits that are cached for one batch and dropped at its end.
 * Other helpers adjust hair and necklace blend shapes, toggle glasses, pick random outfits and
 * match the Cupid eyebrow material to the hair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeNia;
using UnityEngine;
using Game;
using TabTale;

public class GameCreateRoleTool : MonoBehaviour {

	/// <summary>
	/// Awake runs when the Instance getter calls AddComponent on the new object, so the service
	/// fields are filled before the instance is first returned.
	/// </summary>
	void Awake()
    {
        InitCommonModule();
    }

    static GameCreateRoleTool _instance;

    /// <summary>
    /// On first access this creates a GameObject named "GameCreateRoleTool", marks it
    /// DontDestroyOnLoad and adds this component to it; later reads return that cached component.
    /// </summary>
    public static GameCreateRoleTool Instance{
        get
        {
            if (_instance == null)
            {
                GameObject gameObject = new GameObject();
                gameObject.name = "GameCreateRoleTool";
                GameObject.DontDestroyOnLoad(gameObject);
                _instance = gameObject.AddComponent<GameCreateRoleTool>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// These services are looked up once from CocoRoot in InitCommonModule, and the methods below
    /// that use them expect Awake to have run already.
    /// </summary>
    private ZenmeNia.CocoRoleControl _roleControl;
    private Game.GameGlobalData _gameGlobalData;
    private GameRoleStateModel _gameRoleState;
    private ITallenorMakeupData _makeupData;


    private void InitCommonModule()
    {
        _roleControl        = CocoRoot.GetInstance<CocoRoleControl>();
        _gameGlobalData     = CocoRoot.GetInstance<GameGlobalData>();
        _gameRoleState      = CocoRoot.GetInstance<GameRoleStateModel>();
        _makeupData         = CocoRoot.GetInstance<ITallenorMakeupData>();
    }
    /// <summary>
    /// 角色 创建入口
    /// </summary>
    /// <param name="pParent"></param>
    /// <param name="pRoleDB"></param>
    /// <param name="pRecordDress"></param>
    /// <returns></returns>
    public CocoRoleEntity CreateRoleEntity(Transform pParent, GameRoleDB pRoleDB, bool pRecordDress = true)
    {
        // The numeric roleID as a string serves both as the id of the temporary role and as the
        // value compared with "Cupid".
        string roleId = pRoleDB.roleID.ToString();
        string name = pRoleDB.name;
        CocoRoleEntity role = _roleControl.CreateTempRole(roleId, name, pParent, pRecordDress);
        // Cupid roles skip the hat-dependent hair blend shape.
        if (roleId != "Cupid")
        {
            // This runs before SetRoleEntity, so it reads the dress ids the role holds right after
            // CreateTempRole, before pRoleDB.dressupData is added.
            Instance.SetHairMorph(role);
        }
        SetRoleEntity(role, pRoleDB);
        return role;
    }

    public void SetRoleEntity(CocoRoleEntity pEntity, GameRoleDB pRoleDB)
    {
        // Makeup and home data are applied inside the dress callback, so they wait until
        // AddDressItem reports completion; a null entity makes SetDressData return early, and then
        // neither of them runs.
        this.SetDressData(pEntity, pRoleDB, () =>
        {
            this.SetMakeupDate(pEntity, pRoleDB);
            this.SetHomeData(pEntity, pRoleDB);
        });
    }

    /// <summary>
    /// 设置化妆
    /// </summary>
    /// <param name="pCocoRoleEntity"></param>
    /// <param name="pRoleDB"></param>
    public void SetMakeupDate(CocoRoleEntity pCocoRoleEntity, GameRoleDB pRoleDB)
    {
        // A null entity is ignored here, and the same guard appears in SetHomeData and
        // SetDressData.
        if (pCocoRoleEntity == null) { return; }
        List<GameCharacterMakeupData> makeData = pRoleDB.makeupData;
        SetAllMakeupData(pCocoRoleEntity, makeData);
    }

    /// <summary>
    /// 设置家装
    /// </summary>
    /// <param name="pCocoRoleEntity"></param>
    /// <param name="pRoleDB"></param>
    public void SetHomeData(CocoRoleEntity pCocoRoleEntity, GameRoleDB pRoleDB)
    {
        if (pCocoRoleEntity == null) { return; }
        List<GameCharacterHomeData> homeData = pRoleDB.homeData;
        SetAllHomeData(pCocoRoleEntity, homeData);
    }

    public void SetDressData(CocoRoleEntity pCocoRoleEntity, GameRoleDB pRoleDB, Action action)
    {
        if (pCocoRoleEntity == null) { return; }
        //换装道具
        pCocoRoleEntity.Dress.AddDressItem(pRoleDB.dressupData, sets =>
             {
                 // The sets passed to the callback are not used; only the optional action is
                 // invoked.
                 if (action != null)
                 {
                     action();
                 }
             });
    }

    /// <summary>
    /// 设置家装
    /// </summary>
    /// <param name="pRole"></param>
    /// <param name="pData"></param>
    private void SetAllHomeData(CocoRoleEntity pRole, List<GameCharacterHomeData> pData)
    {
        // Entries are applied in list order, so when two entries share a category the later one
        // sets the final look.
        pData.ForEach(date =>
        {
            SetHomeData(pRole, date);
        });
    }

    public void SetHomeData(CocoRoleEntity pRole, GameCharacterHomeData pData)
    {
        // This overload unpacks a stored entry into its category and index.
        SetHomeData(pRole, pData.category, pData.index);
    }

    /// <summary>
    /// 更换贴图
    /// </summary>
    /// <param name="pRole"></param>
    /// <param name="pCatergory"></param>
    /// <param name="pIndex"></param>
    public void SetHomeData(CocoRoleEntity pRole, HomeCategory pCatergory, int pIndex)
    {
        // Categories without a case here change nothing.
        switch (pCatergory)
        {
            // Skin colour uses the same index on both the head and body renderers, so the two
            // parts stay the same tone.
            case HomeCategory.Girl_SkinColor:
            case HomeCategory.Boy_SkinColor:
                SkinnedMeshRenderer head_color = pRole.Body.GetRenderer(CocoRoleRendererID.Head);
                SkinnedMeshRenderer body_color = pRole.Body.GetRenderer(CocoRoleRendererID.Body);
                HomeCategoryExtend.SetRenderColor(pCatergory, head_color, pIndex);
                HomeCategoryExtend.SetRenderColor(pCatergory, body_color, pIndex);
                break;
            // These shape categories deform only the head mesh.
            case HomeCategory.FaceSize:
            case HomeCategory.NoseSize:
            case HomeCategory.MouthSize:
                SkinnedMeshRenderer head_size = pRole.Body.GetRenderer(CocoRoleRendererID.Head);
                HomeCategoryExtend.SetBlendShape(pCatergory, head_size, pIndex);
                break;
            // Eye size changes the head's blend shape, then gives the same index to the eyeball,
            // eyebrow and eyelash renderers through SetBlendShapeWithStartIndex.
            case HomeCategory.EyeSize:
                SkinnedMeshRenderer head_Eye = pRole.Body.GetRenderer(CocoRoleRendererID.Head);
                HomeCategoryExtend.SetBlendShape(pCatergory, head_Eye, pIndex);
                SkinnedMeshRenderer eyeball_eye = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBall);
                HomeCategoryExtend.SetBlendShapeWithStartIndex(pCatergory, eyeball_eye, pIndex);
                SkinnedMeshRenderer eyeborw_eye = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBrow);
                HomeCategoryExtend.SetBlendShapeWithStartIndex(pCatergory, eyeborw_eye, pIndex);
                SkinnedMeshRenderer eyelash_eye = pRole.Body.GetRenderer(CocoRoleRendererID.Eyelash);
                HomeCategoryExtend.SetBlendShapeWithStartIndex(pCatergory, eyelash_eye, pIndex);
                break;

            // Eye textures replace the eyeball's main texture, and brow textures the eyebrow's.
            case HomeCategory.Boy_EyeTexture:
            case HomeCategory.Girl_EyeTexture:
                SkinnedMeshRenderer eyeball_eye_texture = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBall);
                this.SetHomeChangeTexture(eyeball_eye_texture, pCatergory, pIndex);
                break;
            case HomeCategory.Boy_BrowTexture:
            case HomeCategory.Girl_BrowTexture:
                SkinnedMeshRenderer eyeborw_borw_texture = pRole.Body.GetRenderer(CocoRoleRendererID.EyeBrow);
                this.SetHomeChangeTexture(eyeborw_borw_texture, pCatergory, pIndex);
                break;

        }
    }

    /// <summary>
    /// 更换贴图
    /// </summary>
    /// <param name="pRenderer"></param>
    /// <param name="pCatergory"></param>
    /// <param name="pIndex"></param>
    public void SetHomeChangeTexture(Renderer pRenderer, HomeCategory pCatergory, int pIndex)
    {
        // The path comes from the category and index. If Resources.Load finds nothing at that path
        // it returns null, and the material is left with no main texture.
        string texturePath = HomeCategoryExtend.GetTexturePath(pCatergory, pIndex);
        pRenderer.material.mainTexture = Resources.Load<Texture>(texturePath);
    }

    #region 化妆逻辑
    /// <summary>
    /// 设置角色下所有的化妆
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pRoleDB"></param>
    public void SetAllMakeupData(CocoRoleEntity pRoleEntity, GameRoleDB pRoleDB)
    {
        // This overload reads the makeup list out of the role record.
        SetAllMakeupData(pRoleEntity, pRoleDB.makeupData);
    }

    /// <summary>
    /// 设置角色下所有的化妆
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pCurRoleMakeupDatas"></param>
    public void SetAllMakeupData(CocoRoleEntity pRoleEntity, List<GameCharacterMakeupData> pCurRoleMakeupDatas)
    {
        //进行上色
        if (pCurRoleMakeupDatas == null || pCurRoleMakeupDatas.Count <= 0) { return; }
        // Each entry is sent by category to a texture swap, a colour change through HairColorData,
        // or head-layer painting.
        foreach (GameCharacterMakeupData makeupData in pCurRoleMakeupDatas)
        {
            switch (makeupData.m_CurMakeupCategory)
            {
                case TallenorMakeupCategory.boy_eyebrow:
                case TallenorMakeupCategory.Eyebrow://眉毛颜色
                    SetMakeupChangeTexture(pRoleEntity, makeupData, CocoRoleRendererID.EyeBrow);
                    break;
                case TallenorMakeupCategory.Eyecolor://眼睛颜色
                case TallenorMakeupCategory.Eyecolor_Boy://男孩眼睛颜色
                    SetMakeupChangeTexture(pRoleEntity, makeupData, CocoRoleRendererID.EyeBall);
                    break;
                case TallenorMakeupCategory.GirlHairColor:
                case TallenorMakeupCategory.BoyHairColor:
                    this.ChangeHairColor(pRoleEntity, makeupData.m_Index);
                    break;
                // Skin colour makeup entries change nothing in this method.
                case TallenorMakeupCategory.BoySkinColor:
                    break;
                case TallenorMakeupCategory.GirlSkinColor:
                    break;
                case TallenorMakeupCategory.BoyBeardColor:
                    this.ChangeBeardColor(pRoleEntity, makeupData.m_Index);
                    break;
                case TallenorMakeupCategory.BoyMoustacheColor:
                    this.ChangeMoustache(pRoleEntity, makeupData.m_Index);
                    break;
                // Every other category is painted onto a head texture layer.
                default:
                    MakeupPaintTextures(pRoleEntity, makeupData);//贴图
                    break;
            }
        }
        // The paint kits are dropped only after all entries are done, so entries in one batch that
        // share a layer draw onto the same kit. The early return for an empty list skips this
        // step.
        ClearPaintKit();
    }


    /// <summary>
    /// 贴材质贴图
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pData"></param>
    /// <param name="pRenderer"></param>
    public void SetMakeupChangeTexture(CocoRoleEntity pRoleEntity, GameCharacterMakeupData pData, CocoRoleRendererID pRenderer)
    {
        if (pData == null) { return; }
        // The item is chosen by matching m_Index within the category's item list; List.Find
        // returns null when no item has that index.
        List<TallenorMakeupItemData> items = _makeupData.GetItemList(pData.m_CurMakeupCategory);
        TallenorMakeupItemData paintitemData = items.Find((TallenorMakeupItemData match) => { return match.m_Index == pData.m_Index; });

        string texturePath = paintitemData.m_TexturePath;
        SkinnedMeshRenderer renderer = pRoleEntity.Body.GetRenderer(pRenderer);
        renderer.material.mainTexture = Resources.Load<Texture>(texturePath);
    }

    /// <summary>
    /// 化妆绘画增加贴图
    /// </summary>
    /// <param name="pRole"></param>
    /// <param name="pData"></param>
    public void MakeupPaintTextures(CocoRoleEntity pRole, GameCharacterMakeupData pData)
    {
        if (pData == null) { return; }

        // The category data decides which head layer is painted and which mask and brush textures
        // are used.
        TallenorMakeupCategoryData categoryData = _makeupData.GetCategoryData(pData.m_CurMakeupCategory);
        SkinnedMeshRenderer headRendererData = pRole.Body.GetRenderer(CocoRoleRendererID.Head);
        string layerTexture = "_LayerTex1";
        // When the category is unknown, the category is logged and nothing is painted.
        if (categoryData == null) { Debug.LogError(pData.m_CurMakeupCategory); return; }

        CocoMakeupPaintKit paintKit;
        // Head_Layer2 categories draw into "_LayerTex2" with the second kit, and all other
        // categories draw into "_LayerTex1" with the first. Each kit is created on first use with
        // a 512 by 512 canvas cleared to transparent white.
        if (categoryData.PaintLayer == TallenorMakeupPaintLayer.Head_Layer2)
        {
            layerTexture = "_LayerTex2";
            if (mPaintKit_002 == null)
            {
                // A kit stays bound to the head material it was created with until ClearPaintKit
                // runs, so all painting in one batch has to target a single role.
                mPaintKit_002 = new CocoMakeupPaintKit(headRendererData.material, layerTexture, 512, 512, new Color(1, 1, 1, 0));
            }
            paintKit = mPaintKit_002;
        }
        else
        {
            layerTexture = "_LayerTex1";
            if (mPaintKit_001 == null)
            {
                mPaintKit_001 = new CocoMakeupPaintKit(headRendererData.material, layerTexture, 512, 512, new Color(1, 1, 1, 0));
            }
            paintKit = mPaintKit_001;
        }
        // Paint mode is set every time, because a cached kit may still be in erase mode.
        paintKit.IsEraseMode = false;
        // Only PaintTexture paint data can be painted. For any other kind the method returns, but
        // the kit it created stays cached.
        CocoMakeupCategoryPaintData_PaintTexture paintData = categoryData.PaintData as CocoMakeupCategoryPaintData_PaintTexture;
        if (paintData == null) { return; }

        string maskPath = paintData.paintMaskPath;
        Texture2D mask = Resources.Load(maskPath, typeof(Texture)) as Texture2D;
        // The mask loaded from paintMaskPath limits where the stamp lands on the layer.
        paintKit.CurrentPaintMask = new CocoMakeupMask(mask);

        TallenorMakeupItemData paintitemData = _makeupData.GetItemList(pData.m_CurMakeupCategory).Find((TallenorMakeupItemData match) => { return match.m_Index == pData.m_Index; });
        Texture2D texture2D = Resources.Load(paintitemData.m_TexturePath, typeof(Texture)) as Texture2D;
        // The canvas layer id comes from the category's paint data, so categories that share a kit
        // can still target different canvas layers.
        paintKit.SetCurrentCanvasLayer(((CocoMakeupCategoryPaintData_PaintTexture)categoryData.PaintData).paintLayerId);
        // The item texture becomes the pattern, filled over the canvas area.
        paintKit.CurrentPattern = new CocoMakeupPattern(texture2D, CocoMakeupPattern.FillMode.CanvasArea);
        string brushPath = ((CocoMakeupCategoryPaintData_PaintTexture)categoryData.PaintData).paintBrushPath;
        Texture2D brushImage = Resources.Load(brushPath, typeof(Texture)) as Texture2D;
        paintKit.CurrentBrush = new CocoMakeupBrush(brushImage);
        // The brush size matches the 512 by 512 canvas given to the kit, and a single stamp is
        // placed at the centre (0.5, 0.5). PaintEnd then closes that stroke.
        paintKit.CurrentBrush.Size = new Vector2(512, 512);
        paintKit.Paint(new Vector2(0.5f, 0.5f));
        paintKit.PaintEnd();
        // The pattern texture is unloaded straight after painting. The mask and brush textures are
        // left for UnloadUnusedAssets in ClearPaintKit.
        Resources.UnloadAsset(texture2D);
    }

    /// <summary>
    /// 清理绘画缓存
    /// </summary>
    public void ClearPaintKit()
    {
        // Dropping both kits makes the next paint call build new kits on that role's current head
        // material.
        mPaintKit_001 = null;
        mPaintKit_002 = null;
        // This frees the assets loaded during painting that nothing references any longer.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// There is one cached kit per head layer, and each lives only from its first paint call until
    /// ClearPaintKit.
    /// </summary>
    private CocoMakeupPaintKit mPaintKit_001;
    private CocoMakeupPaintKit mPaintKit_002;

    #endregion

    /// <summary>
    /// 修改发色（挂载新动画的角色用此方法）
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pIndex"></param>
    public void ChangeHairColor(CocoRoleEntity pRoleEntity, int pIndex)
    {
        // Hair colour is handled by HairColorData's SetHairMaterial for the given index.
        HairColorData.Instance.SetHairMaterial(pRoleEntity, pIndex);
    }

    /// <summary>
    /// 修改发色（挂载新动画的角色用此方法）
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pIndex"></param>
    public void ChangeHairColorInMakeUp(CocoRoleEntity pRoleEntity, int pIndex)
    {
        // This calls the SetHairMaterialInMakeUp variant of HairColorData instead of
        // SetHairMaterial.
        HairColorData.Instance.SetHairMaterialInMakeUp(pRoleEntity, pIndex);
    }

    /// <summary>
    /// 修改胡子颜色
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pIndex"></param>
    public void ChangeBeardColor(CocoRoleEntity pRoleEntity, int pIndex)
    {
        // Beard colour is set by HairColorData for the given index.
        HairColorData.Instance.SetBeardMaterial(pRoleEntity, pIndex);
    }

    /// <summary>
    /// 修改胡子颜色
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="pIndex"></param>
    public void ChangeMoustache(CocoRoleEntity pRoleEntity, int pIndex)
    {
        // Moustache colour is set by HairColorData for the given index.
        HairColorData.Instance.SetMoustacheMaterial(pRoleEntity, pIndex);
    }

    /// <summary>
    /// This keeps the last value given to SetHatActive. SetHairMorph reuses it in the Makeup scene,
    /// and it starts as false, so the hair weight stays 0 there until SetHatActive(true) is called.
    /// </summary>
    bool m_active = false;
    /// <summary>
    /// 设置头发
    /// </summary>
    /// <param name="pRoleEntity"></param>
    public void SetHairMorph(CocoRoleEntity pRoleEntity)
    {
        // In the Makeup scene the stored toggle is applied. Everywhere else, the weight depends
        // only on whether a hat is worn.
        if (_gameGlobalData.CurSceneID == TallenorSceneID.Makeup)
        {
            this.SetHatActive(pRoleEntity, m_active);
        }
        else
        {
            // Dress ids are matched by substring, and the first id containing "hat" or "hair" is
            // used.
            List<string> dressIds = pRoleEntity.Dress.GetAllDressIds();
            string hatDressId = dressIds.Find(item => { return item.Contains("hat"); });
            string hairDressId = dressIds.Find(item => { return item.Contains("hair"); });

            // A role without a hair item is left unchanged.
            if (string.IsNullOrEmpty(hairDressId)) { return; }
            CocoDressItemModelSet modelset_1 = pRoleEntity.Dress.GetDressItem(hairDressId);
            try
            {
                // Blend shape 0 of the first hair renderer is set to 0 with no hat and to 100 with
                // one. Any exception here, for example from an empty renderer array, is ignored
                // and the hair is left as it was.
                if (string.IsNullOrEmpty(hatDressId))
                    modelset_1.ItemRenderers[0].SetBlendShapeWeight(0, 0f);
                else
                    modelset_1.ItemRenderers[0].SetBlendShapeWeight(0, 100f);
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// 设置帽子显示或隐藏 只有 time = UIMakeup 时才支持此设置
    /// </summary>
    /// <param name="pRoleEntity"></param>
    /// <param name="active"></param>
    public void SetHatActive(CocoRoleEntity pRoleEntity, bool active)
    {
        // The value is stored first so that a later SetHairMorph in the Makeup scene repeats this
        // choice.
        m_active = active;
        List<string> dressIds = pRoleEntity.Dress.GetAllDressIds();
        string hatDressId = dressIds.Find(item => { return item.Contains("hat"); });
        string hairDressId = dressIds.Find(item => { return item.Contains("hair"); });
        CocoDressItemModelSet hairModelset = pRoleEntity.Dress.GetDressItem(hairDressId);
        try
        {
            // Only the hair blend weight changes here, and the hat item itself is not shown or
            // hidden. The weight is 0 when the toggle is off or no hat is worn, and 100 only when
            // both are present.
            if (!active)
                hairModelset.ItemRenderers[0].SetBlendShapeWeight(0, 0f);
            else if (string.IsNullOrEmpty(hatDressId))
                hairModelset.ItemRenderers[0].SetBlendShapeWeight(0, 0f);
            else
                hairModelset.ItemRenderers[0].SetBlendShapeWeight(0, 100f);
        }
        catch (Exception) { }
    }

    public void SetGlassesActive(CocoRoleEntity pRoleEntity , bool active)
    {
        List<string> dressIds = pRoleEntity.Dress.GetAllDressIds();
        // Only the first id containing "glasses" is toggled, and a role without glasses is left
        // unchanged.
        string glassesID = dressIds.Find(item => { return item.Contains("glasses"); });
        if (string.IsNullOrEmpty(glassesID)) { return; }
        CocoDressItemModelSet modelSet = pRoleEntity.Dress.GetDressItem(glassesID);
        try
        {
            // Any exception raised while setting the item's visibility is ignored.
            modelSet.IsActive = active;
        }
        catch (Exception) { }
    }
    
    /// <summary>
    /// 设置裙子
    /// </summary>
    /// <param name="pRoleEntity"></param>
    public void SetNecklaceMorph(CocoRoleEntity pRoleEntity)
    {
        List<string> dressIds = pRoleEntity.Dress.GetAllDressIds();
        // Unlike the hat and hair lookups, every matching necklace id is handled, not just the
        // first.
        List<string> necklaceIds = dressIds.FindAll(item => { return item.Contains("necklace"); });
        if (necklaceIds == null || necklaceIds.Count == 0) { return; }
        foreach (string necklaceId in necklaceIds)
        {
            CocoDressItemModelSet modelset_1 = pRoleEntity.Dress.GetDressItem(necklaceId);
            SkinnedMeshRenderer necklaceModel = modelset_1.ItemRenderers[0];
            // Only renderers whose object name contains "necklace" are reshaped.
            if (necklaceModel.name.Contains("necklace"))
            {
                // Any dress id containing "top" counts as a top, which sets the weight to 100;
                // with no such id it is 0.
                string dressId = dressIds.Find(outfitter => { return outfitter.Contains("top"); });
                if (string.IsNullOrEmpty(dressId))
                {
                    necklaceModel.SetBlendShapeWeight(0, 0f);//无上衣 -> 有裙子
                }
                else
                {
                    necklaceModel.SetBlendShapeWeight(0, 100f);//有上衣 -> 无裙子
                }
            }

        }
    }
    /// <summary>
    /// 随机获取一套衣服
    /// </summary>
    /// <param name="gender"></param>
    /// <returns></returns>
    public List<string> GetRandomDressData(RoleGender gender)
    {
        // Any gender other than Female uses the "boy" tag.
        string gendertag = gender == RoleGender.Female ? "girl" : "boy";

        List<string> ids = new List<string>();
        //  衣服1 -> top
        string top = GetRandomDress(gendertag, "top", RemoveBoySuit);
        // Tops are drawn with RemoveBoySuit excluding some ids, while the other categories keep
        // all their items.
        ids.Add(top);
        //  衣服2 -> bottom
        string bottom = GetRandomDress(gendertag, "bottom");
        ids.Add(bottom);
        //  鞋子
        string shoes = GetRandomDress(gendertag, "shoes");
        ids.Add(shoes);
        //  头发 -> hair
        string hair = GetRandomDress(gendertag, "hair");
        ids.Add(hair);
        // The list always has four entries in the order top, bottom, shoes, hair. A category with
        // no items adds string.Empty in its place.
        return ids;
    }
   

    private string GetRandomDress(string pGender, string pCategorey)
    {
        // This predicate always returns false, so no item is removed.
        return GetRandomDress(pGender, pCategorey, item => { return false; });
    }

    /// <summary>
    /// 获取随机的衣服
    /// </summary>
    /// <param name="pGender"></param>
    /// <param name="pCategorey"></param>
    /// <param name="pRemove"></param>
    /// <returns></returns>
    private string GetRandomDress(string pGender, string pCategorey, Predicate<CocoDressItemHolder> pRemove)
    {
        CocoAssetControl cocoAssetControl = CocoRoot.GetInstance<CocoAssetControl>();
        CocoAssetConfigHolder assetConfigHolder = cocoAssetControl.ConfigHolder;
        // The key joins gender and category, for example "girl" and "top" give "girl_top".
        string categoryKey = pGender + "_" + pCategorey;
        // The holders are copied into a new list, so RemoveAll does not change the config holder's
        // own list.
        List<CocoDressItemHolder> itemHolders = new List<CocoDressItemHolder>(assetConfigHolder.GetCategoryHolder(categoryKey).itemHolders);
        itemHolders.RemoveAll(pRemove);
        if (itemHolders.Count > 0)
        {
            // The chosen holder's id is returned; string.Empty means nothing was left after
            // filtering.
            return itemHolders.GetRandomItem().id;
        }
        return string.Empty;
    }

    /// <summary>
    /// 过滤套装
    /// </summary>
    /// <param name="pItem"></param>
    /// <returns></returns>
    private bool RemoveBoySuit(CocoDressItemHolder pItem)
    {
        // The match is by prefix, so any id beginning with "boy_top_003" or "boy_top_004" is left
        // out of random tops.
        if (pItem.id.StartsWith("boy_top_003")) { return true; }
        if (pItem.id.StartsWith("boy_top_004")) { return true; }
        return false;
    }

    /// <summary>
    /// 裸体策略
    /// </summary>
    /// <param name="pRoleEntity"></param>
    private void SetCupidBody(CocoRoleEntity pRoleEntity)
    {
        // The body item is hidden only when the first id containing "suit" is exactly
        // "cupid_suit_006", and it is shown in every other case.
        List<string> dressIds = pRoleEntity.Dress.GetAllDressIds();
        string dressSuitId = dressIds.Find(item => { return item.Contains("suit"); });
        string bodyid = dressIds.Find(item => { return item.Contains("body"); });
        CocoDressItemModelSet modelset_1 = pRoleEntity.Dress.GetDressItem(bodyid);
        if (modelset_1 != null)
        {
            modelset_1.IsActive = dressSuitId != "cupid_suit_006";
        }
    }

   
    /// <summary>
    /// 丘比特眉毛动态特效逻辑
    /// </summary>
    /// <param name="pRoleEntity"></param>
    public void SetCupidBrowEffect(CocoRoleEntity pRoleEntity)
    {
        // Body visibility is updated before the hair check, so it still runs for a role with no
        // hair item.
        SetCupidBody(pRoleEntity);
        List<string> dressIds = pRoleEntity.Dress.GetAllDressIds();
        string hatid = dressIds.Find(item => { return item.Contains("hat"); });
        string hairid = dressIds.Find(item => { return item.Contains("hair"); });
        if (hairid == null) { return; }

        CocoDressItemModelSet modelset_1 = pRoleEntity.Dress.GetDressItem(hairid);
        // The eyebrow item is looked up by the fixed id "cupid_eyebrow", and both items must exist
        // for any change to be made.
        CocoDressItemModelSet modelset_2 = pRoleEntity.Dress.GetDressItem("cupid_eyebrow");
        try
        {
            if (modelset_1 != null && modelset_2 != null)
            {
                // The eyebrow always takes the hair material's "_Hue" colour before the saturation
                // and light settings below.
                Color color = modelset_1.ItemRenderers[0].material.GetColor("_Hue");
                modelset_2.ItemRenderers[0].material.SetColor("_Hue", color);

                //根据头发的颜色更改眉毛的纹理 
                if (modelset_1.ItemRenderers[0].material.name.Contains("color_002"))
                {
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturMin", 1.1f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturRatio", 0.99f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturAdd", 0.33f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightMax", 0.06f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightRatio", 0.55f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightAdd", 0.38f);
                }
                //粉红的颜色
                else if (modelset_1.ItemRenderers[0].material.name.Contains("color_004"))
                {
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturMin", 1.1f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturRatio", 0.15f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturAdd", 0.44f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightMax", 2f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightRatio", 2f);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightAdd", 2f);
                }
                else
                {
                    //根据头发的颜色更改眉毛的纹理 
                    float _SaturMin = modelset_1.ItemRenderers[0].material.GetFloat("_SaturMin");
                    // Any exception in this block is logged, not rethrown, so the calls made
                    // before it still take effect.
                    float _SaturRatio = modelset_1.ItemRenderers[0].material.GetFloat("_SaturRatio");
                    float _SaturAdd = modelset_1.ItemRenderers[0].material.GetFloat("_SaturAdd");
                    float _LightMax = modelset_1.ItemRenderers[0].material.GetFloat("_LightMax");
                    float _LightRatio = modelset_1.ItemRenderers[0].material.GetFloat("_LightRatio");
                    float _LightAdd = modelset_1.ItemRenderers[0].material.GetFloat("_LightAdd");

                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturMin", _SaturMin);
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturRatio", _SaturRatio);
                    modelset_2.ItemRenderers[0].material.SetFloat("_SaturAdd", _SaturAdd);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightMax", _LightMax);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightRatio", _LightRatio);
                    modelset_2.ItemRenderers[0].material.SetFloat("_LightAdd", _LightAdd);
                }
            }
        }
        catch (Exception ex) { Debug.LogError(ex); }
    }
}
