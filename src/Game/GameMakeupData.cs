/*
 * Builds the static configuration for the makeup feature: a list of category entries, each with an
 * icon sprite path, an item prefab path, optional brush settings and a paint layer, plus one item
 * list per category whose icon, texture and id paths come from numbered format strings. The
 * constructor fills the category list at once. The item dictionary is built lazily on the first
 * GetItemList call and then reused. Each is built only once, because the builders append to their
 * collections and Dictionary.Add throws on a repeated key. The hair, beard and moustache colour
 * items are read from HairColorData.Instance during that first build. The static helpers map a
 * category to grid layout, selection background, dress-up ids, gender or role availability, and
 * random-pick choices; none of them reads instance state.
 */
using UnityEngine;
using ZenmeNia;
using System.Collections.Generic;
using Framework.Base;
using System;

namespace Game {
    /// <summary>
    /// Implements ITallenorMakeupData. GetCategoryList, GetCategoryData and GetPaintSize are
    /// virtual, so a subclass can replace the category source or the brush sizes and still keep the
    /// item tables and the static category helpers.
    /// </summary>
    public class GameMakeupData : ITallenorMakeupData
    {

        /// <summary>
        /// Category entries in the order GetCategoryList returns them. InitCategoryData fills the
        /// list from the constructor and never clears it, so the list has to be built exactly once
        /// to avoid duplicate entries.
        /// </summary>
        private List<TallenorMakeupCategoryData> m_CategoryList;
        /// <summary>
        /// Item lists keyed by category, null until the first GetItemList call. Hats, glasses,
        /// necklaces and earrings all share the Accessories key, so categories such as GirlHat have
        /// no key of their own.
        /// </summary>
        private Dictionary<TallenorMakeupCategory, List<TallenorMakeupItemData>> m_ItemDatas;

        public GameMakeupData()
            : base()
        {
            // Building the categories here makes m_CategoryList ready before any lookup.
            // GetCategoryData reads the field directly, without the null check GetCategoryList
            // makes, and depends on this call.
            this.InitCategoryData();
        }

        //获取类别列表
        public virtual List<TallenorMakeupCategoryData> GetCategoryList()
        {
            // Builds only when the field is still null. This keeps InitCategoryData from appending
            // the same entries a second time.
            if (this.m_CategoryList == null)
                this.InitCategoryData();

            // Returns the stored list, not a copy, so any change a caller makes to it is seen by
            // every later caller.
            return this.m_CategoryList;
        }

        //获取指定类别数据
        public virtual TallenorMakeupCategoryData GetCategoryData(TallenorMakeupCategory pCategory)
        {
            // Linear scan in list order. The first entry whose Category matches is returned, so if
            // a category appears twice, its later entry is never reached.
            foreach (TallenorMakeupCategoryData pCatego in m_CategoryList)
            {
                if ((pCatego.Category == pCategory))
                {
                    return pCatego;
                }
            }
            // Null when no entry has the category. Eyebrow and Lipgloss are examples:
            // InitCategoryData never adds either one.
            return null;
        }
        public List<TallenorMakeupItemData> GetItemList(TallenorMakeupCategory pCategory)
        {
            // Builds every item list in one pass on first use. The null check matters because
            // InitItemData fills the dictionary with Dictionary.Add, which throws
            // ArgumentException for a key that is already present.
            if (this.m_ItemDatas == null)
                this.InitItemData();
            // A category without its own key gives null, not an empty list. GirlHat, GirlNecklace
            // and GirlEarring items are stored under Accessories, and Lipgloss has no items at
            // all.
            if (m_ItemDatas.ContainsKey(pCategory))
                return m_ItemDatas[pCategory];
            return null;
        }
        /// <summary>
        /// 根据绘制层级获取材质参数名
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public string GetMaterialProperty(TallenorMakeupPaintLayer layer)
        {
            // Only the two extra head layers map to a shader texture property name: Head_Layer1
            // gives "_LayerTex1" and Head_Layer2 gives "_LayerTex2".
            if (layer == TallenorMakeupPaintLayer.Head_Layer1)
            {
                return "_LayerTex1";
            }
            if (layer == TallenorMakeupPaintLayer.Head_Layer2)
            {
                return "_LayerTex2";
            }
            // Every other layer, Head included, yields String.Empty rather than null.
            return String.Empty;
        }
        /// <summary>
        /// Creates each entry with a category, an icon sprite path, the shared
        /// "prefabs/Makeup_Item" prefab, optional brush settings from CreatePaintData_PaintTexture
        /// and a paint layer, then appends the entries. The brush size for each brush entry comes
        /// from the virtual GetPaintSize.
        /// </summary>
        private void InitCategoryData()
        {
            // Creates the list only when it is absent. Existing entries are kept, and the new ones
            // are appended after them.
            if (m_CategoryList == null)
                m_CategoryList = new List<TallenorMakeupCategoryData>();
            TallenorMakeupCategoryPaintData_ChangeTexture changeTexturePaintData = new TallenorMakeupCategoryPaintData_ChangeTexture();


            // Eyeshadow is painted with a brush. Its mask tag "Eyeshadow" becomes the mask path
            // "Role/girl_basic/common/textures/Eyeshadow_mask". It uses paint layer id 0, a 40x40
            // brush, and draws on Head_Layer2.
            TallenorMakeupCategoryData eyeshadowCat = new TallenorMakeupCategoryData();
            eyeshadowCat.Category = TallenorMakeupCategory.Eyeshadow;
            eyeshadowCat.m_IconNormalPath = "Sprite/Category/icon_eyeshadows_girls";
            eyeshadowCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            eyeshadowCat.PaintData = CreatePaintData_PaintTexture("Eyeshadow", GetPaintSize(eyeshadowCat.Category), 0, false, true);
            eyeshadowCat.PaintLayer = TallenorMakeupPaintLayer.Head_Layer2;

            TallenorMakeupCategoryData lipstickCat = new TallenorMakeupCategoryData();
            lipstickCat.Category = TallenorMakeupCategory.Lipstick;
            lipstickCat.m_IconNormalPath = "Sprite/Category/icon_lipsticks_girls";
            lipstickCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            // Lipstick uses the tag "lipstick", giving
            // "Role/girl_basic/common/textures/lipstick_mask". It has a 40x40 brush and layer id
            // 0, and draws on Head_Layer1, which GetMaterialProperty maps to "_LayerTex1".
            lipstickCat.PaintData = CreatePaintData_PaintTexture("lipstick", GetPaintSize(TallenorMakeupCategory.Lipstick), 0, false, true);
            lipstickCat.PaintLayer = TallenorMakeupPaintLayer.Head_Layer1;

            TallenorMakeupCategoryData blushesCat = new TallenorMakeupCategoryData();
            blushesCat.Category = TallenorMakeupCategory.Cheek;
            blushesCat.m_IconNormalPath = "Sprite/Category/icon_blushes_girls";
            blushesCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            // Cheek is not in GetPaintSize's switch, so its brush falls back to 32x32. Its mask
            // path becomes "Role/girl_basic/common/textures/cheek_mask", and it paints on the base
            // Head layer.
            blushesCat.PaintData = CreatePaintData_PaintTexture("cheek", GetPaintSize(TallenorMakeupCategory.Cheek), 0, false, true);
            blushesCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData paintingCat = new TallenorMakeupCategoryData();
            paintingCat.Category = TallenorMakeupCategory.Painting;
            paintingCat.m_IconNormalPath = "Sprite/Category/icon_tattoos";
            paintingCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            // The empty mask tag makes CreatePaintData_PaintTexture store an empty mask path
            // instead of building one. This entry uses paint layer id 1 and the 40x40 brush
            // GetPaintSize gives Painting.
            paintingCat.PaintData = CreatePaintData_PaintTexture("" /*mask file tag */ , GetPaintSize(TallenorMakeupCategory.Painting), 1, false, true);
            paintingCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData hairCat = new TallenorMakeupCategoryData();
            hairCat.Category = TallenorMakeupCategory.Hair;
            hairCat.m_IconNormalPath = "Sprite/Category/icon_hair";
            hairCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            // Hair carries no brush settings. The accessories, hair colour and skin colour entries
            // below also set PaintData to null.
            hairCat.PaintData = null;

            TallenorMakeupCategoryData accessoriesCat = new TallenorMakeupCategoryData();
            accessoriesCat.Category = TallenorMakeupCategory.Accessories;
            accessoriesCat.m_IconNormalPath = "Sprite/UI/icon_Accessories";
            accessoriesCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            accessoriesCat.PaintData = null;
            accessoriesCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData girlHairColorCat = new TallenorMakeupCategoryData();
            girlHairColorCat.Category = TallenorMakeupCategory.GirlHairColor;
            girlHairColorCat.m_IconNormalPath = "Sprite/Category/icon_color";
            girlHairColorCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            girlHairColorCat.PaintData = null;
            girlHairColorCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData eyelineCat = new TallenorMakeupCategoryData();
            eyelineCat.Category = TallenorMakeupCategory.Eyeline;
            eyelineCat.m_IconNormalPath = "Sprite/Category/icon_eye liners_girls";
            eyelineCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            // Eyeline uses the tag "girl_eyeline", giving
            // "Role/girl_basic/common/textures/girl_eyeline_mask", with layer id 1. Eyeline is
            // missing from GetPaintSize's switch, so its brush is 32x32. It draws on Head_Layer2,
            // the same layer as eyeshadow.
            eyelineCat.PaintData = CreatePaintData_PaintTexture("girl_eyeline", GetPaintSize(eyelineCat.Category), 1, false, true);
            eyelineCat.PaintLayer = TallenorMakeupPaintLayer.Head_Layer2;


            TallenorMakeupCategoryData girlSkinColorCat = new TallenorMakeupCategoryData();
            girlSkinColorCat.Category = TallenorMakeupCategory.GirlSkinColor;
            girlSkinColorCat.m_IconNormalPath = "Sprite/Category/icon_skin";
            girlSkinColorCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            girlSkinColorCat.PaintData = null;
            girlSkinColorCat.PaintLayer = TallenorMakeupPaintLayer.Head;


            // These entries are appended in this order, which is also the order GetCategoryList
            // returns them: Eyeshadow, Eyeline, Lipstick, Cheek, Hair, Painting, GirlHairColor,
            // Accessories.
            m_CategoryList.Add(eyeshadowCat);
            m_CategoryList.Add(eyelineCat);
            m_CategoryList.Add(lipstickCat);
            m_CategoryList.Add(blushesCat);
            m_CategoryList.Add(hairCat);
            m_CategoryList.Add(paintingCat);
            m_CategoryList.Add(girlHairColorCat);
            m_CategoryList.Add(accessoriesCat);


            //boy 类别
            TallenorMakeupCategoryData paintingBoyCat = new TallenorMakeupCategoryData();
            // The boy tattoo entry asks GetPaintSize for Painting rather than Painting_Boy, so it
            // gets 40x40 instead of the 32x32 fallback. It has no mask, uses layer id 1, and draws
            // on Head_Layer1.
            paintingBoyCat.Category = TallenorMakeupCategory.Painting_Boy;
            paintingBoyCat.m_IconNormalPath = "Sprite/Category/icon_tattoos_boys";
            paintingBoyCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            paintingBoyCat.PaintData = CreatePaintData_PaintTexture("" /*mask file tag */ , GetPaintSize(TallenorMakeupCategory.Painting), 1, false, true);
            paintingBoyCat.PaintLayer = TallenorMakeupPaintLayer.Head_Layer1;

            TallenorMakeupCategoryData hairBoyCat = new TallenorMakeupCategoryData();
            hairBoyCat.Category = TallenorMakeupCategory.Hair_Boy;
            hairBoyCat.m_IconNormalPath = "Sprite/Category/icon_hair";
            hairBoyCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            hairBoyCat.PaintData = null;
            hairBoyCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData moustacheCat = new TallenorMakeupCategoryData();
            moustacheCat.Category = TallenorMakeupCategory.Moustache;
            moustacheCat.m_IconNormalPath = "Sprite/Category/icon_moustache_boys";
            moustacheCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            moustacheCat.PaintData = null;
            moustacheCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData beardsCat = new TallenorMakeupCategoryData();
            beardsCat.Category = TallenorMakeupCategory.Beards;
            beardsCat.m_IconNormalPath = "Sprite/Category/icon_beards_boys";
            beardsCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            beardsCat.PaintData = null;
            beardsCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData boyHairColorCat = new TallenorMakeupCategoryData();
            boyHairColorCat.Category = TallenorMakeupCategory.BoyHairColor;
            boyHairColorCat.m_IconNormalPath = "Sprite/Category/icon_hair";
            boyHairColorCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            boyHairColorCat.PaintData = null;
            boyHairColorCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData boySkinColorCat = new TallenorMakeupCategoryData();
            boySkinColorCat.Category = TallenorMakeupCategory.BoySkinColor;
            boySkinColorCat.m_IconNormalPath = "Sprite/Category/icon_skin";
            boySkinColorCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            boySkinColorCat.PaintData = null;
            boySkinColorCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData beardColorCat = new TallenorMakeupCategoryData();
            boyHairColorCat.Category = TallenorMakeupCategory.BoyBeardColor;
            boyHairColorCat.m_IconNormalPath = "Sprite/Category/icon_hair";
            boyHairColorCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            boyHairColorCat.PaintData = null;
            boyHairColorCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            TallenorMakeupCategoryData mostacheColorCat = new TallenorMakeupCategoryData();
            boyHairColorCat.Category = TallenorMakeupCategory.BoyMoustacheColor;
            boyHairColorCat.m_IconNormalPath = "Sprite/Category/icon_hair";
            boyHairColorCat.m_ItemPrefabsPath = "prefabs/Makeup_Item";
            boyHairColorCat.PaintData = null;
            boyHairColorCat.PaintLayer = TallenorMakeupPaintLayer.Head;

            // The boy entries are appended after the girl entries in the same list, so list
            // position does not separate genders. IsGirlMakeupItem and
            // CheckAvaliableMakeupItemByRoleId below classify categories by gender or role.
            m_CategoryList.Add(hairBoyCat);
            m_CategoryList.Add(beardsCat);
            m_CategoryList.Add(moustacheCat);
            m_CategoryList.Add(paintingBoyCat);
            m_CategoryList.Add(beardColorCat);
            m_CategoryList.Add(mostacheColorCat);

        }

        /// <summary>
        /// Creates a fresh entry on every call instead of returning one from m_CategoryList, so
        /// changes to the returned object do not persist. All four colour categories get the
        /// "prefabs/HairColor" prefab instead of "prefabs/Makeup_Item", null paint data and the
        /// Head layer.
        /// </summary>
        public TallenorMakeupCategoryData GetHairColorDataByGender(TallenorMakeupCategory category)
        {
            TallenorMakeupCategoryData cat = null;
            if (category == TallenorMakeupCategory.BoyHairColor)
            {
                cat = new TallenorMakeupCategoryData();
                cat.Category = TallenorMakeupCategory.BoyHairColor;
                cat.m_IconNormalPath = "Sprite/Category/icon_hair";
                cat.m_ItemPrefabsPath = "prefabs/HairColor";
                cat.PaintData = null;
                cat.PaintLayer = TallenorMakeupPaintLayer.Head;
            }
            else if (category == TallenorMakeupCategory.GirlHairColor)
            {
                cat = new TallenorMakeupCategoryData();
                cat.Category = TallenorMakeupCategory.GirlHairColor;
                cat.m_IconNormalPath = "Sprite/Category/icon_hair";
                cat.m_ItemPrefabsPath = "prefabs/HairColor";
                cat.PaintData = null;
                cat.PaintLayer = TallenorMakeupPaintLayer.Head;
            }
            else if (category == TallenorMakeupCategory.BoyBeardColor)
            {
                cat = new TallenorMakeupCategoryData();
                cat.Category = TallenorMakeupCategory.BoyBeardColor;
                cat.m_IconNormalPath = "Sprite/Category/icon_hair";
                cat.m_ItemPrefabsPath = "prefabs/HairColor";
                cat.PaintData = null;
                cat.PaintLayer = TallenorMakeupPaintLayer.Head;
            }
            else if (category == TallenorMakeupCategory.BoyMoustacheColor)
            {
                cat = new TallenorMakeupCategoryData();
                cat.Category = TallenorMakeupCategory.BoyMoustacheColor;
                cat.m_IconNormalPath = "Sprite/Category/icon_hair";
                cat.m_ItemPrefabsPath = "prefabs/HairColor";
                cat.PaintData = null;
                cat.PaintLayer = TallenorMakeupPaintLayer.Head;
            }

            // Null for any category other than the four colour ones, for example Hair or Lipstick.
            return cat;
        }

        /// <summary>
        /// For most categories, a loop over a zero-based i sets m_Index = i and builds the icon,
        /// texture and id strings from the 1-based number i + 1, padded to two or three digits.
        /// Each finished list is then added under its category key. Girl hair numbers from i
        /// itself. The colour lists take their numbers from HairColorData. Each key is added once,
        /// so a second run on the same dictionary would throw at the first Add.
        /// </summary>
        private void InitItemData()
        {

            // Creates the dictionary only if it is absent. GetItemList calls this method only when
            // the field is null, so the dictionary is always new here.
            if (m_ItemDatas == null)
                m_ItemDatas = new Dictionary<TallenorMakeupCategory, List<TallenorMakeupItemData>>();




            #region TallenorMakeupCategory.Cheek
            List<TallenorMakeupItemData> cheekList = new List<TallenorMakeupItemData>();
            // This first instance is replaced on the loop's first pass. The variable is then
            // reused by every category below, and each pass assigns a new object, so no two list
            // entries share an instance.
            TallenorMakeupItemData itemData = new TallenorMakeupItemData();
            for (Int32 i = 0; (i < 10); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Cheek;
                #region 格式调整版本
                // Sprite/cheek/cheek_01  
                String sprite = String.Format("Sprite/cheek/cheek_{0:D2}", i + 1);
                // Icon numbers pad to two digits while the texture and id pad to three. Item ten
                // (i = 9) therefore gets the icon "Sprite/cheek/cheek_10" and the id
                // "girl_cheek_010".
                itemData.m_IconPaths = new String[]{ 
                    sprite
                };

                //role/girl_cheek/common/textures/girl_cheek_{0:D3}
                itemData.m_TexturePath = string.Format("Role/girl_cheek/common/textures/girl_cheek_{0:D3}", i + 1);
                // This matches GetMakeupItemId(Cheek, i), which formats "girl_cheek_{0:D3}" with
                // index + 1, so an index from this list turns back into the same id.
                itemData.m_id = String.Format("girl_cheek_{0:D3}", i + 1);
                #endregion

                cheekList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Cheek, cheekList);
            #endregion

            #region TallenorMakeupCategory.Lipstick
            List<TallenorMakeupItemData> lipstickList = new List<TallenorMakeupItemData>();

            // Lipstick has 20 items. For i = 19 the icon is "Sprite/lipstick/lipstick20", two
            // digits with no underscore, while the texture and id end in "girl_lipstick_020".
            for (Int32 i = 0; (i < 20); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Lipstick;

                #region 格式调整版本
                //Sprite/lipstick/lipstick01
                itemData.m_IconPaths = new String[]{ string.Format("Sprite/lipstick/lipstick{0:D2}", (i + 1)) };
                //role/girl_lipstick/common/textures/girl_lipstick_001
                itemData.m_TexturePath = string.Format("Role/girl_lipstick/common/textures/girl_lipstick_{0:D3}", (i + 1));
                itemData.m_id = String.Format("girl_lipstick_{0:D3}", i + 1);
                #endregion

                lipstickList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Lipstick, lipstickList);
            #endregion

            //TallenorMakeupCategory.Painting
            List<TallenorMakeupItemData> paintingList = new List<TallenorMakeupItemData>();
            for (Int32 i = 0; (i < 10); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Painting;

                #region 格式调整版本
                //Sprite/girl_paiting/painting_001.png
                itemData.m_IconPaths = new String[]{ String.Format("Sprite/girl_paiting/painting_{0:D3}", i + 1) };
                //role/girl_painting/common/textures/girl_painting_{0:D3}
                itemData.m_TexturePath = string.Format("Role/girl_painting/common/textures/girl_painting_{0:D3}", i + 1);
                // Painting has 10 items with three-digit numbers throughout. For i = 0 the id is
                // "girl_painting_001", the same string GetMakeupItemId(Painting, 0) returns.
                itemData.m_id = string.Format("girl_painting_{0:D3}", i + 1);
                #endregion
                paintingList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Painting, paintingList);


            //TallenorMakeupCategory.Eyebrow
            List<TallenorMakeupItemData> eyebrowList = new List<TallenorMakeupItemData>();
            for (Int32 i = 0; (i < 16); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Eyebrow;
                #region 格式调整版本
                //Sprite/eyebrow/eyebrow_{0:D3}
                itemData.m_IconPaths = new String[]{ 
                    string.Format ("Sprite/eyebrow/eyebrow_{0:D3}", i + 1)                                                 
                };
                //role/girl_eyebrow/common/textures/girl_eyebrow_{0:d3}
                string path = string.Format("Role/girl_eyebrow/common/textures/girl_eyebrow_{0:d3}", i + 1);
                // Eyebrow has 16 items. The lowercase "d3" in the texture format works like "D3",
                // because .NET reads the decimal format specifier case-insensitively. For i = 15
                // the path and the id both end in "girl_eyebrow_016".
                itemData.m_id = String.Format("girl_eyebrow_{0:D3}", i + 1);
                itemData.m_TexturePath = path;
                #endregion
                eyebrowList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Eyebrow, eyebrowList);


            //TallenorMakeupCategory.Eyecolor
            List<TallenorMakeupItemData> eyecolorGirlList = new List<TallenorMakeupItemData>();
            // Girl eye colour has 8 items. The icons come from the shared "Sprite/eyecolor"
            // folder, which Eyecolor_Boy below also uses. The textures come from the girl eye
            // folder.
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Eyecolor;

                #region 格式调整版本
                //Sprite/eyecolor/coloreye_001
                itemData.m_IconPaths = new String[]{ 
                    string.Format ("Sprite/eyecolor/coloreye_{0:d3}", i + 1)                                                 
                };
                //role/girl_eye/common/textures/girl_eye_{0:d3}
                string path = string.Format("Role/girl_eye/common/textures/girl_eye_{0:d3}", i + 1);
                itemData.m_id = String.Format("girl_eye_{0:D3}", i + 1);
                itemData.m_TexturePath = path;
                #endregion
                eyecolorGirlList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Eyecolor, eyecolorGirlList);

            //TallenorMakeupCategory.Eyelash
            List<TallenorMakeupItemData> eyelashList = new List<TallenorMakeupItemData>();
            // Eyelash has 12 items. The icons run "eyelash01" to "eyelash12" with two digits,
            // while the textures and ids use three, such as "girl_eyelash_012".
            for (Int32 i = 0; (i < 12); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Eyelash;
                #region 格式调整版本
                //Sprite/eyelash/eyelash{0:D2}
                itemData.m_IconPaths = new String[]{ 
                    string.Format ("Sprite/eyelash/eyelash{0:d2}", i + 1)                                                 
                };
                //role/girl_eyelash/common/textures/girl_eyelash_{0:d3}
                string path = string.Format("Role/girl_eyelash/common/textures/girl_eyelash_{0:d3}", i + 1);
                itemData.m_id = String.Format("girl_eyelash_{0:D3}", i + 1);
                itemData.m_TexturePath = path;
                #endregion
                eyelashList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Eyelash, eyelashList);

            //TallenorMakeupCategory.Eyeline
            List<TallenorMakeupItemData> eyelineList = new List<TallenorMakeupItemData>();
            // Eyeline has 10 items. For i = 0 the icon is "Sprite/girl_eyeline/eyeline_001" and
            // the id is "girl_eyeline_001".
            for (Int32 i = 0; (i < 10); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Eyeline;

                #region 格式调整版本
                //Sprite/girl_eyeline/eyeline_{0:d3}
                itemData.m_IconPaths = new String[]{ 
                    string.Format ("Sprite/girl_eyeline/eyeline_{0:d3}", i + 1)                                                 
                };
                //role/girl_eyeline/common/textures/girl_eyeline_{0:d3}
                string path = string.Format("Role/girl_eyeline/common/textures/girl_eyeline_{0:d3}", i + 1);
                itemData.m_TexturePath = path;
                itemData.m_id = String.Format("girl_eyeline_{0:D3}", i + 1);
                #endregion

                eyelineList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Eyeline, eyelineList);

            //TallenorMakeupCategory.Eyeshadow
            List<TallenorMakeupItemData> eyeshadowList = new List<TallenorMakeupItemData>();
            // Eyeshadow has 10 items. The icon uses "D3" and the texture "d3", which format the
            // same way, so i = 0 gives "eyeshadow_001" and "girl_eyeshadow_001".
            for (Int32 i = 0; (i < 10); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Eyeshadow;
                #region 格式调整版本
                //Sprite/girl_eyeshadow/eyeshadow_{0:d3}
                itemData.m_IconPaths = new String[]{ 
                    string.Format ("Sprite/girl_eyeshadow/eyeshadow_{0:D3}", i + 1)                                                 
                };
                //role/girl_eyeshadow/common/textures/girl_eyeshadow_{0:d3}
                string path = string.Format("Role/girl_eyeshadow/common/textures/girl_eyeshadow_{0:d3}", i + 1);
                itemData.m_TexturePath = path;
                itemData.m_id = String.Format("girl_eyeshadow_{0:D3}", i + 1);
                #endregion
                eyeshadowList.Add(itemData);
            }
            // Sorts ascending by m_Index. The indexes 0 to 9 are unique, so the result does not
            // depend on List.Sort being an unstable sort.
            eyeshadowList.Sort((x, y) => x.m_Index.CompareTo(y.m_Index));
            m_ItemDatas.Add(TallenorMakeupCategory.Eyeshadow, eyeshadowList);

            //TallenorMakeupCategory.Hair
            List<TallenorMakeupItemData> hairList = new List<TallenorMakeupItemData>();
            // Girl hair has 23 items numbered from i itself, not i + 1. Icons and ids run from
            // "girls_hairs_000" to "girls_hairs_022". m_TexturePath is null, so no texture is
            // attached to these items.
            for (Int32 i = 0; (i < 23); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Hair;
                #region 格式调整版本
                //Sprite/girl_hair/girls_hairs_{0:D3}
                itemData.m_IconPaths = new String[]{ string.Format("Sprite/girl_hair/girls_hairs_{0:D3}", i)};
                itemData.m_TexturePath = null;
                itemData.m_id = string.Format("girls_hairs_{0:D3}", i);
                #endregion
                hairList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Hair, hairList);


            //girl accessories and hat
            List<TallenorMakeupItemData> girlAccessoriesList = new List<TallenorMakeupItemData>();
            // Hats, glasses, necklaces and earrings all go into this one list. Each run restarts
            // m_Index at 0, so m_Index repeats inside the list, and only Category together with
            // m_Index identifies an item. List positions are hats 0–5, glasses 6–13, necklaces
            // 14–18 and earrings 19–23. The icons load from the "role/.../icons" folders, not from
            // "Sprite/...".
            for (Int32 i = 0; (i < 6); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.GirlHat;
                #region 格式调整版本
                itemData.m_IconPaths = new String[]{ string.Format("role/girl_hat/common/icons/girl_hat_{0:D3}", i + 1)}; 
                itemData.m_TexturePath = null;
                itemData.m_id = string.Format("girl_hat_{0:D3}", i + 1);
                #endregion
                girlAccessoriesList.Add(itemData);
            }

            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Accessories;
                #region 格式调整版本
                itemData.m_IconPaths = new String[]{ string.Format("role/girl_glasses/common/icons/girl_glasses_{0:D3}", (i + 1)) }; 
                itemData.m_TexturePath = null;
                itemData.m_id = string.Format("girl_glasses_{0:D3}", (i + 1));
                #endregion
                girlAccessoriesList.Add(itemData);
            }
            for (Int32 i = 0; (i < 5); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.GirlNecklace;
                #region 格式调整版本
                itemData.m_IconPaths = new String[]{ string.Format("role/girl_necklace/common/icons/girl_necklace_{0:D3}", i + 1) }; 
                itemData.m_TexturePath = null;
                itemData.m_id = string.Format("girl_necklace_{0:D3}", i + 1);
                #endregion
                girlAccessoriesList.Add(itemData);
            }
            for (Int32 i = 0; (i < 5); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.GirlEarring;
                #region 格式调整版本
                itemData.m_IconPaths = new String[]{ string.Format("role/girl_earring/common/icons/girl_earring_{0:D3}", i + 1) }; 
                itemData.m_TexturePath = null;
                itemData.m_id = string.Format("girl_earring_{0:D3}", (i + 1));
                #endregion
                girlAccessoriesList.Add(itemData);
            }
            // Only the Accessories key is added for these 24 items. GetItemList therefore returns
            // null for GirlHat, GirlNecklace and GirlEarring.
            m_ItemDatas.Add(TallenorMakeupCategory.Accessories, girlAccessoriesList);
            #region boy

            //TallenorMakeupCategory.Beards
            List<TallenorMakeupItemData> beardsList = new List<TallenorMakeupItemData>();
            //Sprite/boys_beards/beards_001.png
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                // The beard items are built with an object initializer that sets no texture path,
                // so m_TexturePath keeps the type's default. The 8 items get ids "beards_001" to
                // "beards_008".
                itemData = new TallenorMakeupItemData
                {
                    m_Index = i,
                    Category = TallenorMakeupCategory.Beards,
                    m_IconPaths = new String[]{ string.Format("Sprite/boys_beards/beards_{0:D3}", i + 1) }, 
                    m_id = string.Format("beards_{0:D3}", i + 1) 

                };               
                beardsList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Beards, beardsList);


            //TallenorMakeupCategory.Moustache
            List<TallenorMakeupItemData> moustaches = new List<TallenorMakeupItemData>();
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {

                // Moustache has 8 items. Icons and ids end in "boy_moustache_001" to
                // "boy_moustache_008", and no texture path is set.
                itemData = new TallenorMakeupItemData
                {
                    m_Index = i,
                    Category = TallenorMakeupCategory.Moustache,
                    m_IconPaths = new String[]{ string.Format("Sprite/boys_moustache/boy_moustache_{0:D3}", i + 1) },
                    m_id = string.Format("boy_moustache_{0:D3}", i + 1) 
                };

                moustaches.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Moustache, moustaches);

            //TallenorMakeupCategory.Eyecolor_Boy
            List<TallenorMakeupItemData> eyecolorList = new List<TallenorMakeupItemData>();
            // Boy eye colour reuses the girl eye colour icons ("Sprite/eyecolor/coloreye_001"
            // onward). Only the texture path and the id, such as "boy_eye_001", differ from the
            // girl list.
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Eyecolor_Boy;
                #region 格式调整版本
                string spriteStr = String.Format("Sprite/eyecolor/coloreye_{0:d3}", i + 1);
                itemData.m_IconPaths = new String[]{ spriteStr};
                //role/boy_eye/common/textures/boy_eye_{0:d3}
                string path = string.Format("Role/boy_eye/common/textures/boy_eye_{0:d3}", i + 1);
                itemData.m_TexturePath = path;
                itemData.m_id = String.Format("boy_eye_{0:D3}", i + 1);
                #endregion
                eyecolorList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Eyecolor_Boy, eyecolorList);


            //TallenorMakeupCategory.Hair_Boy
            List<TallenorMakeupItemData> hairlistHair_Boys = new List<TallenorMakeupItemData>();
            // The loop runs 11 times but produces 10 items, because one value of i is skipped.
            for (Int32 i = 0; (i < 11); i = (i + 1))
            {
                // 去除Hairs_008 这个item
                if (i == 7)
                {
                    // Skipping i = 7 leaves a gap. List position 7 holds m_Index 8, with icon
                    // "Sprite/boys_hairs/Hairs_009" and id "boy_hair_009", so from there on
                    // m_Index is one more than the list position.
                    continue;
                }

                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Hair_Boy;
                #region 格式调整版本
                string icon = String.Format("Sprite/boys_hairs/Hairs_{0:D3}", i + 1);
                itemData.m_IconPaths = new String[]{ icon}; 
                string path = string.Format("Role/boy_eye/common/textures/boy_eye_{0:d3}", i + 1);
                itemData.m_TexturePath = path;
                itemData.m_id = String.Format("boy_hair_{0:D3}", i + 1);
                #endregion
                hairlistHair_Boys.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Hair_Boy, hairlistHair_Boys);

            //TallenorMakeupCategory.Painting_Boy
            List<TallenorMakeupItemData> paintingBoyList = new List<TallenorMakeupItemData>();
            // Boy tattoo has 8 items. For i = 0 the icon is "Sprite/tattoo/tattoo_001" and the
            // texture and id end in "boy_tattoo_001", which matches GetMakeupItemId(Painting_Boy,
            // 0).
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Painting_Boy;

                #region 格式调整版本
                //Sprite/tattoo/tattoo_{0:D3}
                itemData.m_IconPaths = new String[]{ String.Format("Sprite/tattoo/tattoo_{0:D3}", i + 1) };
                //role/boy_tattoo/common/textures/boy_tattoo_{0:D3}
                itemData.m_TexturePath = string.Format("Role/boy_tattoo/common/textures/boy_tattoo_{0:D3}", (i + 1));
                itemData.m_id = string.Format("boy_tattoo_{0:D3}", (i + 1));
                #endregion
                paintingBoyList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Painting_Boy, paintingBoyList);

            // Boy accessories have 8 items. Here m_TexturePath is set to string.Empty rather than
            // null, unlike the girl accessory items above.
            List<TallenorMakeupItemData> boyAccessories = new List<TallenorMakeupItemData>();
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.Accessories_Boy;
                #region 格式调整版本
                //Sprite/boys_accessories/boy_accessory_{0:D3}
                itemData.m_IconPaths = new String[]{ String.Format("Sprite/boys_accessories/boy_accessory_{0:D3}", i + 1) };
                itemData.m_id = String.Format("boy_accessory_{0:D3}", i + 1);
                itemData.m_TexturePath = string.Empty;
                #endregion
                boyAccessories.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.Accessories_Boy, boyAccessories);

            //TallenorMakeupCategory.boy_eyebrow
            List<TallenorMakeupItemData> boyEyebrowList = new List<TallenorMakeupItemData>();
            // Boy eyebrow has 8 items. For i = 7 the icon is "Sprite/boy_brow/boy_brow_008", and
            // the texture path and id both end in "boy_brow_008".
            for (Int32 i = 0; (i < 8); i = (i + 1))
            {
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = i;
                itemData.Category = TallenorMakeupCategory.boy_eyebrow;
                #region 格式调整版本
                //Sprite/boy_brow/boy_brow_{0:D3}
                itemData.m_IconPaths = new String[]{ 
                    String.Format ("Sprite/boy_brow/boy_brow_{0:D3}", i + 1)                      
                };
                //role/boy_brow/common/textures/boy_brow_{0:d3}
                string path = string.Format("Role/boy_brow/common/textures/boy_brow_{0:d3}", i + 1);
                itemData.m_TexturePath = path;
                itemData.m_id = String.Format("boy_brow_{0:D3}", i + 1);
                #endregion
                boyEyebrowList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.boy_eyebrow, boyEyebrowList);


            // Girl hair colours come from HairColorData.Instance, read during this first
            // GetItemList call. If GirlPaintingDatas is empty, an empty list is still added.
            // m_Index copies data.index, not the loop counter, so the numbering in that data
            // carries over. For example, data.index 3 gives the icon "Sprite/girl_color/color_003"
            // and the id "color_003_girl".
            List<TallenorMakeupItemData> girlhaircolorList = new List<TallenorMakeupItemData>();
            for (int i = 0; i < HairColorData.Instance.GirlPaintingDatas.Count; i++)
            {
                HairPaintingData data = HairColorData.Instance.GirlPaintingDatas[i];
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = data.index;
                itemData.Category = TallenorMakeupCategory.GirlHairColor;

                String icon = string.Format("Sprite/girl_color/color_{0:D3}", data.index);
                itemData.m_IconPaths = new String[]{ icon };
                // This uses the same format as GetMakeupItemId(GirlHairColor, index), so passing
                // m_Index back gives this id.
                itemData.m_id = string.Format("color_{0:D3}_girl", data.index);

                girlhaircolorList.Add(itemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.GirlHairColor, girlhaircolorList);

            // Boy hair colours follow the same pattern using BoyPaintingDatas, but their icons
            // come from the "Sprite/hair" folder.
            List<TallenorMakeupItemData> boyhaircolorList = new List<TallenorMakeupItemData>();
            for (int i = 0; i < HairColorData.Instance.BoyPaintingDatas.Count; i++)
            {
                HairPaintingData data = HairColorData.Instance.BoyPaintingDatas[i];
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = data.index;
                itemData.Category = TallenorMakeupCategory.BoyHairColor;

                String icon = string.Format("Sprite/hair/color_{0:D3}", data.index);
                // Only index 7 gets a "_boy"-suffixed sprite. data.index 7 gives
                // "Sprite/hair/color_007_boy", while data.index 2 gives "Sprite/hair/color_002".
                if (data.index == 7)
                {
                    icon = string.Format("Sprite/hair/color_{0:D3}_boy", data.index);
                }
                itemData.m_IconPaths = new String[]{ icon };
                // This matches GetMakeupItemId(BoyHairColor, index) for the same data.index.
                itemData.m_id = string.Format("color_{0:D3}_boy", data.index);

                boyhaircolorList.Add(itemData);
            }

            m_ItemDatas.Add(TallenorMakeupCategory.BoyHairColor, boyhaircolorList);


            // Beard colours repeat the boy hair colour build from the same BoyPaintingDatas,
            // including the index 7 icon rule and the "color_NNN_boy" id. Each item is a new
            // object with category BoyBeardColor, so the three boy colour lists can change
            // independently.
            List<TallenorMakeupItemData> beardColorList = new List<TallenorMakeupItemData>();
            for (int i = 0; i < HairColorData.Instance.BoyPaintingDatas.Count; i++)
            {
                HairPaintingData data = HairColorData.Instance.BoyPaintingDatas[i];
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = data.index;
                itemData.Category = TallenorMakeupCategory.BoyBeardColor;

                String icon = string.Format("Sprite/hair/color_{0:D3}", data.index);
                if (data.index == 7)
                {
                    icon = string.Format("Sprite/hair/color_{0:D3}_boy", data.index);
                }
                itemData.m_IconPaths = new String[]{ icon };
                itemData.m_id = string.Format("color_{0:D3}_boy", data.index);

                beardColorList.Add(itemData);
            }

            m_ItemDatas.Add(TallenorMakeupCategory.BoyBeardColor, beardColorList);


            // Moustache colours are a third copy of the same build, with category
            // BoyMoustacheColor and again new item objects.
            List<TallenorMakeupItemData> mostacheColorList = new List<TallenorMakeupItemData>();
            for (int i = 0; i < HairColorData.Instance.BoyPaintingDatas.Count; i++)
            {
                HairPaintingData data = HairColorData.Instance.BoyPaintingDatas[i];
                itemData = new TallenorMakeupItemData();
                itemData.m_Index = data.index;
                itemData.Category = TallenorMakeupCategory.BoyMoustacheColor;

                String icon = string.Format("Sprite/hair/color_{0:D3}", data.index);
                if (data.index == 7)
                {
                    icon = string.Format("Sprite/hair/color_{0:D3}_boy", data.index);
                }
                itemData.m_IconPaths = new String[]{ icon };
                itemData.m_id = string.Format("color_{0:D3}_boy", data.index);

                mostacheColorList.Add(itemData);
            }

            m_ItemDatas.Add(TallenorMakeupCategory.BoyMoustacheColor, mostacheColorList);

            //hat28
            List<TallenorMakeupItemData> actrlList = new List<TallenorMakeupItemData>();
            TallenorMakeupItemData acData = null;
            // Boy hats form 28 items in 7 blocks of 4. block = i / 4 + 1 and item = i % 4 + 1 use
            // integer division. For i = 5, block is 2 and item is 2, giving the icons
            // "Sprite/girl_hat/boy_hat_002" and "Sprite/girl_hat/girl_hat_002_mat_001_color_002".
            // For i = 27, block is 7 and item is 4. No id or texture path is set.
            for (Int32 i = 0; (i < 28); i = (i + 1))
            {
                acData = new TallenorMakeupItemData();
                acData.m_Index = i;
                acData.Category = TallenorMakeupCategory.BoyHat;
                Int32 block = i / 4 + 1;
                Int32 item = i % 4 + 1;
                acData.m_IconPaths = new String[]{ string.Format("Sprite/girl_hat/boy_hat_{0:D3}", block), 
                    string.Format("Sprite/girl_hat/girl_hat_{0:D3}_mat_001_color_{1:D3}", block, item)};
                actrlList.Add(acData);
            }
            // GetDressId, given the 1-based pIndex = i + 1, recovers the same block. For example,
            // i = 5 corresponds to pIndex 6, which gives block 2.
            m_ItemDatas.Add(TallenorMakeupCategory.BoyHat, actrlList);

            List<TallenorMakeupItemData> skinColorList = new List<TallenorMakeupItemData>();
            TallenorMakeupItemData skinItemData = null;
            // Girl skin colour and the boy skin list below have 6 items each. Both lists use the
            // same icons, "Sprite/skin/skincolor_001" to "_006", and neither sets a texture or id.
            for (Int32 i = 0; (i < 6); i = (i + 1))
            {
                skinItemData = new TallenorMakeupItemData();
                skinItemData.m_Index = i;
                skinItemData.Category = TallenorMakeupCategory.GirlSkinColor;

                String icon = String.Format("Sprite/skin/skincolor_{0:D3}", i + 1);
                skinItemData.m_IconPaths = new String[]{ icon }; 

                skinColorList.Add(skinItemData);
            }
            m_ItemDatas.Add(TallenorMakeupCategory.GirlSkinColor, skinColorList);

            List<TallenorMakeupItemData> boyskinColorList = new List<TallenorMakeupItemData>();
            TallenorMakeupItemData boyskinItemData = null;
            for (Int32 i = 0; (i < 6); i = (i + 1))
            {
                boyskinItemData = new TallenorMakeupItemData();
                boyskinItemData.m_Index = i;
                boyskinItemData.Category = TallenorMakeupCategory.BoySkinColor;

                String icon = String.Format("Sprite/skin/skincolor_{0:D3}", i + 1);
                boyskinItemData.m_IconPaths = new String[]{ icon }; 

                boyskinColorList.Add(boyskinItemData);
            }

            m_ItemDatas.Add(TallenorMakeupCategory.BoySkinColor, boyskinColorList);
            #endregion
        }

        /// <summary>
        /// Builds the brush settings for a brush category. The brush sprite path is always
        /// "brush/brush". A null or empty maskTag gives an empty mask path; any other tag gives
        /// "Role/girl_basic/common/textures/" + tag + "_mask", so "cheek" becomes
        /// "Role/girl_basic/common/textures/cheek_mask". Unless the caller overrides them, the
        /// defaults are layer id 0, no colour blending and face-to-camera on.
        /// </summary>
        protected CocoMakeupCategoryPaintData_PaintTexture CreatePaintData_PaintTexture(String maskTag, Vector2 brushSize, int paintLayerId = 0, bool blendColor = false, bool faceToCamera = true)
        {
            CocoMakeupCategoryPaintData_PaintTexture paintData = new CocoMakeupCategoryPaintData_PaintTexture();
            paintData.paintBrushPath = "brush/brush";
            if (string.IsNullOrEmpty(maskTag))
            {
                paintData.paintMaskPath = string.Empty;
            }
            else
            {
                paintData.paintMaskPath = "Role/girl_basic/common/textures/" + maskTag + "_mask";
            }
            paintData.paintLayerId = paintLayerId;
            paintData.BrushSize = brushSize;
            paintData.paintBlendColor = blendColor;
            paintData.faceToCameraWhenPaint = faceToCamera;
            return paintData;
        }

        /// <summary>
        /// Eyelash, Eyeshadow, Lipgloss, Lipstick and Painting get a 40x40 brush. Every other
        /// category, such as Cheek, Eyeline or Painting_Boy, falls through to 32x32. The
        /// constructor reaches this method through InitCategoryData, so an override runs before the
        /// derived class's constructor body and cannot rely on that class's fields being set.
        /// </summary>
        protected virtual Vector2 GetPaintSize(TallenorMakeupCategory category)
        {

            switch (category)
            {
                case (TallenorMakeupCategory.Eyelash):
                case (TallenorMakeupCategory.Eyeshadow):
                    return new Vector2(40f, 40f);

                case (TallenorMakeupCategory.Lipgloss):
                case (TallenorMakeupCategory.Lipstick):
                    return new Vector2(40f, 40f);

                case (TallenorMakeupCategory.Painting):
                    return new Vector2(40.0f, 40.0f);
            }

            return new Vector2(32f, 32f);
        }

        /// <summary>
        /// Returns a new layout on every call. The defaults are 25 padding at top and bottom
        /// (RectOffset takes left, right, top, bottom), 168x125 cells and 30 vertical spacing.
        /// Beards get taller 135 cells and Lipstick gets 24 spacing. Hair, Hair_Boy and every other
        /// category keep the defaults.
        /// </summary>
        public static GridInfo GetGridInfo(TallenorMakeupCategory category)
        {
            GridInfo info;
            info = new GridInfo();
            info.padding = new RectOffset(0, 0, 25, 25);
            info.cellSize = new Vector2(168f, 125f);
            info.spacing = new Vector2(0f, 30f);

            switch (category)
            {
                case TallenorMakeupCategory.Hair:
                case TallenorMakeupCategory.Hair_Boy:
                    break;
                case TallenorMakeupCategory.Beards:
                    info.cellSize = new Vector2(168f, 135f);
                    break;

                case TallenorMakeupCategory.Lipstick:
                    info.spacing = new Vector2(0f, 24f);
                    break;
                default:
                    break;
            }

            return info;
        }

        /// <summary>
        /// Starts as true and becomes false only for the 20 listed categories: hair, accessories,
        /// hats, jewellery, beard and moustache, plus the colour and skin categories. Any category
        /// not listed, such as Lipstick, Cheek, Eyebrow or Eyecolor_Boy, counts as a painting type.
        /// </summary>
        public static bool IsPaintingType(TallenorMakeupCategory category)
        {
            bool result = true;
            switch (category)
            {
                case TallenorMakeupCategory.Beards:
                case TallenorMakeupCategory.Accessories:
                case TallenorMakeupCategory.Hair:
                case TallenorMakeupCategory.Hair_Boy:
                case TallenorMakeupCategory.Accessories_Boy:
                case TallenorMakeupCategory.Moustache:
                case TallenorMakeupCategory.girl_bracelet:
                case TallenorMakeupCategory.girl_headdress:
                case TallenorMakeupCategory.boy_earring:
                case TallenorMakeupCategory.boy_necklace:
                case TallenorMakeupCategory.GirlHairColor:
                case TallenorMakeupCategory.BoyHairColor:
                case TallenorMakeupCategory.GirlHat:
                case TallenorMakeupCategory.BoyHat:
                case TallenorMakeupCategory.BoySkinColor:
                case TallenorMakeupCategory.GirlSkinColor:
                case TallenorMakeupCategory.BoyBeardColor:
                case TallenorMakeupCategory.BoyMoustacheColor:
                case TallenorMakeupCategory.GirlNecklace:
                case TallenorMakeupCategory.GirlEarring:
                    result = false;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// True only for Painting and Painting_Boy. Every other category returns false, including
        /// other brush categories such as Lipstick and Eyeshadow.
        /// </summary>
        public static bool ShouldRecord(TallenorMakeupCategory category)
        {
            bool result = false;
            switch (category)
            {
                case TallenorMakeupCategory.Painting:
                case TallenorMakeupCategory.Painting_Boy:
                    result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Starts as true and becomes false only for the 13 listed boy categories. Any category not
        /// in the list, such as Eyebrow or Lipstick, returns true.
        /// </summary>
        public static bool IsGirlMakeupItem(TallenorMakeupCategory category)
        {
            bool result = true;
            switch (category)
            {
                case TallenorMakeupCategory.Beards:
                case TallenorMakeupCategory.Eyecolor_Boy:
                case TallenorMakeupCategory.Cheek_Boy:
                case TallenorMakeupCategory.Painting_Boy:
                case TallenorMakeupCategory.Hair_Boy:
                case TallenorMakeupCategory.Accessories_Boy:
                case TallenorMakeupCategory.Moustache:
                case TallenorMakeupCategory.boy_earring:
                case TallenorMakeupCategory.boy_necklace:
                case TallenorMakeupCategory.boy_eyebrow:
                case TallenorMakeupCategory.BoyHairColor:
                case TallenorMakeupCategory.BoyHat:
                case TallenorMakeupCategory.BoySkinColor:
                    result = false;
                    break;

            }
            return result;
        }



        /// <summary>
        /// Starts from the parameterless MakeupItemBGInfo and replaces it with a size and offset
        /// for each listed category. Categories not listed keep the parameterless value. Beards,
        /// Moustache, Painting, Painting_Boy, Hair and Hair_Boy all get 147x156 with offset (0,
        /// 3.58). pIndex is read only in the Beards case.
        /// </summary>
        public static MakeupItemBGInfo GetSelectBGinfo(TallenorMakeupCategory category, int pIndex)
        {
            MakeupItemBGInfo info = new MakeupItemBGInfo();
            switch (category)
            {
                case TallenorMakeupCategory.Beards:
                    info = new MakeupItemBGInfo(new Vector2(147f, 156f), new Vector2(0f, 3.58f));
                    if (pIndex == 7)
                    {
                        info = new MakeupItemBGInfo(new Vector2(147f, 156f), new Vector2(0f, 3.58f));
                    }
                    break;

                case TallenorMakeupCategory.Moustache:
                    info = new MakeupItemBGInfo(new Vector2(147f, 156f), new Vector2(0f, 3.58f));
                    break;

                case TallenorMakeupCategory.Painting:
                case TallenorMakeupCategory.Painting_Boy:
                    info = new MakeupItemBGInfo(new Vector2(147f, 156f), new Vector2(0f, 3.58f));
                    break;

                case TallenorMakeupCategory.Hair:
                case TallenorMakeupCategory.Hair_Boy:
                    info = new MakeupItemBGInfo(new Vector2(147f, 156f), new Vector2(0f, 3.58f));
                    break;

                case TallenorMakeupCategory.Lipgloss:
                case TallenorMakeupCategory.Lipstick:
                    // Lipstick and Lipgloss get a wide, short 168x80 background with offset (0,
                    // 4), and also set lockstatePostion to (0, 55, 0).
                    info = new MakeupItemBGInfo(new Vector2(168f, 80f), new Vector2(0f, 4f));
                    info.lockstatePostion = new Vector3(0f, 55f, 0f);
                    break;

                case TallenorMakeupCategory.Cheek:
                case TallenorMakeupCategory.boy_eyebrow:
                case TallenorMakeupCategory.Eyebrow:
                    info = new MakeupItemBGInfo(new Vector2(160f, 140f), new Vector2(-2f, 9f));
                    break;
                case TallenorMakeupCategory.Accessories:
                case TallenorMakeupCategory.Accessories_Boy:
                    info = new MakeupItemBGInfo(new Vector2(160f, 150f), new Vector2(-2f, 4f));
                    break;
            }
            return info;
        }

        /// <summary>
        /// Maps a makeup category to a dress-up category name. A hair category and its colour
        /// category share one name ("girl_hair" or "boy_hair"). Accessories becomes "girl_glasses"
        /// and Accessories_Boy becomes "boy_necklace". Unmapped categories, such as Lipstick or
        /// Painting, return string.Empty, and GetDressId passes that value straight back.
        /// </summary>
        public static string MakeupCategory2DressUpCategory(TallenorMakeupCategory category)
        {
            string dressCategory = string.Empty;
            switch (category)
            {
                case TallenorMakeupCategory.Beards:
                    dressCategory = "boy_beards";
                    break;

                case TallenorMakeupCategory.Moustache:
                    dressCategory = "boy_moustache";
                    break;

                case TallenorMakeupCategory.Hair_Boy:
                case TallenorMakeupCategory.BoyHairColor:
                    dressCategory = "boy_hair";
                    break;

                case TallenorMakeupCategory.Accessories_Boy:
                    dressCategory = "boy_necklace";
                    break;


                case TallenorMakeupCategory.Hair:
                case TallenorMakeupCategory.GirlHairColor:
                    dressCategory = "girl_hair";
                    break;

                case TallenorMakeupCategory.Accessories:
                    dressCategory = "girl_glasses";
                    break;

                case TallenorMakeupCategory.BoyHat:
                    dressCategory = "boy_hat";
                    break;

                case TallenorMakeupCategory.GirlHat:
                    dressCategory = "girl_hat";
                    break;

                case TallenorMakeupCategory.GirlNecklace:
                    dressCategory = "girl_necklace";
                    break;
                case TallenorMakeupCategory.GirlEarring:
                    dressCategory = "girl_earring";
                    break;
            }
            return dressCategory;
        }

        /// <summary>
        /// True for the 10 listed categories: lip, painting and tattoo, beards, boy eye colour, boy
        /// accessories, both hair colours and girl eye colour. Every other category returns false.
        /// </summary>
        public static bool MakeupRVCategory(TallenorMakeupCategory category)
        {
            bool result = false;
            switch (category)
            {
                case TallenorMakeupCategory.Lipgloss:
                case TallenorMakeupCategory.Lipstick:
                case TallenorMakeupCategory.Painting:
                case TallenorMakeupCategory.Beards:
                case TallenorMakeupCategory.Eyecolor_Boy:
                case TallenorMakeupCategory.Painting_Boy:
                case TallenorMakeupCategory.Accessories_Boy:
                case TallenorMakeupCategory.GirlHairColor:
                case TallenorMakeupCategory.BoyHairColor:
                case TallenorMakeupCategory.Eyecolor:
                    result = true;
                    break;
            }
            return result;
        }

        public static string GetDressId(TallenorMakeupCategory category, int pIndex)
        {
            string dressCategoryName = GameMakeupData.MakeupCategory2DressUpCategory(category);
            if (String.IsNullOrEmpty(dressCategoryName))
            {
                // When the category has no dress-up mapping, the empty name is returned as is, so
                // Lipstick gives string.Empty whatever pIndex is.
                return dressCategoryName;
            }
            string dressId;
            // pIndex is 1-based here. Integer division truncates toward zero, so pIndex 6 gives
            // block 2 and pIndex 1 to 4 give block 1. pIndex 0 also gives block 1, because (0 - 1)
            // / 4 is 0.
            int block = (pIndex - 1) / 4 + 1;
            int item = (pIndex - 1) % 4 + 1;
            switch (category)
            {
                case TallenorMakeupCategory.BoyHat:
                    // Boy hat ids use only the block. pIndex 6 gives "boy_hat_002", an id shared
                    // by all four hats in that block.
                    dressId = String.Format("{0}_{1:D3}", dressCategoryName, block);
                    break;
                case TallenorMakeupCategory.Hair:
                case TallenorMakeupCategory.Hair_Boy:
                    // Hair ids use pIndex unchanged. Hair_Boy with pIndex 3 gives "boy_hair_003".
                    dressId = String.Format("{0}_{1:D3}", dressCategoryName, pIndex);
                    break;
                case TallenorMakeupCategory.GirlHairColor:
                case TallenorMakeupCategory.BoyHairColor:
                    // Only pIndex goes through String.Format, so the "{0}" text stays in the
                    // result literally. GirlHairColor with pIndex 5 gives "girl_hair_{0}_005".
                    dressId = dressCategoryName + "_{0}_" + String.Format("{0:D3}", pIndex);
                    break;
                default:
                    // Every other mapped category uses the name plus a three-digit pIndex. Beards
                    // with pIndex 3 gives "boy_beards_003", and GirlHat with pIndex 12 gives
                    // "girl_hat_012".
                    dressId = String.Format("{0}_{1:D3}", dressCategoryName, pIndex);
                    break;
            }

            return dressId;
        }

        public static Int32 GetRandomMaxCount(Boolean isGirl)
        {
            // Girls pick from five categories and boys from two.
            return isGirl ? 5 : 2;
        }

        /// <summary>
        /// Values 0 to 2 depend on gender. Values 3, 4 and 5 return Hair, Eyeline and Cheek for
        /// either gender, and any other value falls to the default. If value stays below
        /// GetRandomMaxCount, girls get Eyeshadow, Lipstick, Cheek, Hair or Eyeline, and boys get
        /// boy_eyebrow or Eyecolor_Boy.
        /// </summary>
        public static TallenorMakeupCategory GetRandomCategory(Int32 value, Boolean isGirl)
        {
            switch (value)
            {
                case 0:
                    return isGirl ? TallenorMakeupCategory.Eyeshadow : TallenorMakeupCategory.boy_eyebrow;
                case 1:
                    return isGirl ? TallenorMakeupCategory.Lipstick : TallenorMakeupCategory.Eyecolor_Boy;
                case 2:
                    return isGirl ? TallenorMakeupCategory.Cheek : TallenorMakeupCategory.Hair_Boy;
                case 3:
                    return TallenorMakeupCategory.Hair;
                case 4:
                    return TallenorMakeupCategory.Eyeline;
                case 5:
                    return TallenorMakeupCategory.Cheek;
                default:
                    return isGirl ? TallenorMakeupCategory.Eyeshadow : TallenorMakeupCategory.BoyHairColor;
            }
        }

        /// <summary>
        /// Maps an enum member name to a lower-case plural label. Nine categories have their own
        /// label. Every other valid name, such as "Hair" or "Eyebrow", falls back to "lipsticks".
        /// </summary>
        public static String GetMakeUpCategoryName(String category)
        {
            // Enum.Parse is case-sensitive here. It throws ArgumentException for a name that is
            // not a TallenorMakeupCategory member and ArgumentNullException for null. A numeric
            // string is accepted as the underlying value.
            switch ((TallenorMakeupCategory)Enum.Parse(typeof(TallenorMakeupCategory), category))
            {
                case TallenorMakeupCategory.Lipstick:
                    return "lipsticks";
                case TallenorMakeupCategory.Painting:
                    return "paintings";
                case TallenorMakeupCategory.Eyeshadow:
                    return "eyeshadows";
                case TallenorMakeupCategory.Eyeline:
                    return "eye liners";
                case TallenorMakeupCategory.Cheek:
                    return "blushes";
                case TallenorMakeupCategory.Painting_Boy:
                    return "tattoos";
                case TallenorMakeupCategory.Beards:
                    return "beards";
                case TallenorMakeupCategory.Moustache:
                    return "moustache";
                case TallenorMakeupCategory.Hair_Boy:
                    return "hair";
                default:
                    return "lipsticks";
            }
        }

        /// <summary>
        /// Most categories number from index + 1. Cheek with index 0 gives "girl_cheek_001", the
        /// same id InitItemData gives its first cheek item. Girl hair and the two hair colour
        /// categories use index unchanged. Categories not listed return string.Empty.
        /// </summary>
        public static String GetMakeupItemId(TallenorMakeupCategory category, Int32 index)
        {
            switch (category)
            {
                case TallenorMakeupCategory.Beards:
                    return String.Format("boy_beards_{0:D3}", index + 1);
                case TallenorMakeupCategory.Cheek:
                    return String.Format("girl_cheek_{0:D3}", index + 1);
                case TallenorMakeupCategory.Lipstick:
                    return String.Format("girl_lipstick_{0:D3}", index + 1);
                case TallenorMakeupCategory.Painting:
                    return String.Format("girl_painting_{0:D3}", index + 1);
                case TallenorMakeupCategory.Eyebrow:
                    return String.Format("girl_eyebrow_{0:D3}", index + 1);
                case TallenorMakeupCategory.Eyeline:
                    return String.Format("girl_eyeline_{0:D3}", index + 1);
                case TallenorMakeupCategory.Eyeshadow:
                    return String.Format("girl_eyeshadow_{0:D3}", index + 1);
                case TallenorMakeupCategory.Hair:
                    // Girl hair numbers from index itself, as InitItemData does, so index 0 gives
                    // "girl_hairs_000".
                    return String.Format("girl_hairs_{0:D3}", index);
                case TallenorMakeupCategory.Hair_Boy:
                    return String.Format("boy_hairs_{0:D3}", index + 1);
                case TallenorMakeupCategory.Moustache:
                    return String.Format("boy_moustache_{0:D3}", index + 1);
                case TallenorMakeupCategory.Painting_Boy:
                    return String.Format("boy_tattoo_{0:D3}", index + 1);
                case TallenorMakeupCategory.BoyHairColor:
                    // Hair colour ids use index unchanged, matching the colour lists, where
                    // m_Index holds data.index. BoyHairColor with index 7 gives "color_007_boy".
                    var colorString = String.Format("color_{0:D3}_boy", index);
                    return colorString;
                case TallenorMakeupCategory.GirlHairColor:
                    colorString = String.Format("color_{0:D3}_girl", index);
                    return colorString;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only two roles have availability lists. Any other GameRoleID value returns false for
        /// every category.
        /// </summary>
        public static bool CheckAvaliableMakeupItemByRoleId(TallenorMakeupCategory category, GameRoleID roleId)
        {

            if (roleId == GameRoleID.Tallenor)
            {
                return CheckGirlMakeUpItem(category);
            }
            else if (roleId == GameRoleID.Mark)
            {
                return CheckBoyMakeUpItem(category);
            }
            return false;
        }

        /// <summary>
        /// Eight categories are available to the GameRoleID.Tallenor role. Every other category,
        /// Eyebrow and Accessories included, returns false.
        /// </summary>
        static bool CheckGirlMakeUpItem(TallenorMakeupCategory category)
        {
            switch (category)
            {
                case TallenorMakeupCategory.Eyeline:
                case TallenorMakeupCategory.Eyeshadow:
                case TallenorMakeupCategory.Lipgloss:
                case TallenorMakeupCategory.Lipstick:
                case TallenorMakeupCategory.Cheek:
                case TallenorMakeupCategory.Painting:
                case TallenorMakeupCategory.Hair:
                case TallenorMakeupCategory.GirlHairColor:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Seven categories are available to the GameRoleID.Mark role. Every other category returns
        /// false.
        /// </summary>
        static bool CheckBoyMakeUpItem(TallenorMakeupCategory category)
        {
            switch (category)
            {
                case TallenorMakeupCategory.Painting_Boy:
                case TallenorMakeupCategory.Hair_Boy:
                case TallenorMakeupCategory.Moustache:
                case TallenorMakeupCategory.BoyBeardColor:
                case TallenorMakeupCategory.BoyMoustacheColor:
                case TallenorMakeupCategory.Beards:
                case TallenorMakeupCategory.BoyHairColor:
                    return true;
                default:
                    return false;
            }
        }
    }
}
