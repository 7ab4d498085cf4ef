/*
 * Holds the shared state of a cover photo shoot: the selected photo id, the player photos, the
 * chosen filter, the placed stickers and three signals, all reached through one lazily created
 * instance. Construction builds the filter table, which maps each filter type to a shader path and
 * its named textures, and the list of sticker file names. Random sticker layouts are produced as
 * save infos, and CreateStickers turns any list of save infos into Image objects under a parent,
 * loading sprites from the Stickers resource folder. It also returns fixed camera poses by index
 * and a random filter type drawn from the number of table entries.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;
using UnityEngine.UI;
using System;

namespace Game
{
    public class CoverShootData
    {
        /// <summary>
        /// Created on the first read of Instance and kept from then on; nothing in this class
        /// resets it.
        /// </summary>
        private static CoverShootData _instance;

        /// <summary>
        /// Filled by InitStickerData with the names icon_000 through icon_054. It is the pool for
        /// random stickers and the suffix of the Stickers/ resource path.
        /// </summary>
        public List<string> StickerFileNames;

        public List<ContestStickerOperateItemView> Stickers = new List<ContestStickerOperateItemView>();

        public CoverPhotoID SelectPhotoId;

        /// <summary>
        /// Player photos keyed by photo id; PlayerTargetPhoto reads the entry stored under
        /// SelectPhotoId.
        /// </summary>
        public Dictionary<CoverPhotoID, Texture2D> PlayerPhotoDict = new Dictionary<CoverPhotoID, Texture2D>();

        /// <summary>
        /// Starts at -1, and nothing in this class writes it afterwards.
        /// </summary>
        public int PlayerFilterType = -1;

        /// <summary>
        /// Built once by InitFilterDatas. Dictionary.Add throws on a repeated key, so each filter
        /// type can be registered only once.
        /// </summary>
        public Dictionary<GameInstaFilterType, GameInstaFilterData> FilterDataDic;

        public List<ContestStickerSaveInfo> PlayerStickerSaveInfos = new List<ContestStickerSaveInfo>();

        /// <summary>
        /// This class creates these signals but never dispatches or listens to them.
        /// </summary>
        public strange.extensions.signal.impl.Signal<ContestStep> signalChangeStep = new strange.extensions.signal.impl.Signal<ContestStep>();

        public strange.extensions.signal.impl.Signal<int, Vector3> signalAddSticker = new strange.extensions.signal.impl.Signal<int, Vector3>();

        public strange.extensions.signal.impl.Signal<int> signalChangeFilter = new strange.extensions.signal.impl.Signal<int>();

        /// <summary>
        /// Each call rebuilds both the filter table and the sticker names; Instance calls it only
        /// once.
        /// </summary>
        public CoverShootData()
        {
            Init();
        }

        public static CoverShootData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CoverShootData();
                }

                return _instance;
            }
        }

        void Init()
        {
            InitFilterDatas();
            InitStickerData();
        }


        /// <summary>
        /// Throws KeyNotFoundException when no photo was stored under SelectPhotoId, so
        /// PlayerPhotoDict must be filled for that id before this is read.
        /// </summary>
        public Texture2D PlayerTargetPhoto
        {
            get
            {
                return PlayerPhotoDict[SelectPhotoId];
            }
        }

        void InitStickerData()
        {
            StickerFileNames = new List<string>();
            for (int i = 0; i < 55; i++)
            {
                // D3 pads the index to three digits: i = 7 gives icon_007 and i = 54 gives
                // icon_054, the last of the 55 names.
                string fileName = string.Format("icon_{0:D3}", i);
                StickerFileNames.Add(fileName);
            }

        }

        /// <summary>
        /// Picks a side with even odds, then x from one of two bands to the right or left of
        /// centre, and y anywhere from -200 to 200. The float Range includes both ends. z stays 0,
        /// so the sticker lies flat in the parent's plane. For example, Random.value 0.8 takes the
        /// right band, giving an x between 120 and 157.
        /// </summary>
        public Vector3 GetRandomStickerPostion()
        {
            float x;
            if (UnityEngine.Random.value > 0.5f)
            {
                x = UnityEngine.Random.Range(120.0f, 157.0f);
            }
            else
            {
                x = UnityEngine.Random.Range(-156.0f, -120.0f);
            }
            float y = UnityEngine.Random.Range(-200.0f, 200.0f);

            return new Vector3(x, y, 0.0f);
        }

        public List<ContestStickerSaveInfo> GetRandomStickerSaveInfos()
        {
            List<ContestStickerSaveInfo> infos = new List<ContestStickerSaveInfo>();

            // The integer Range excludes its upper bound, so the layout has 1, 2 or 3 stickers.
            int count = UnityEngine.Random.Range(1, 4);
            for (int i = 0; i < count; i++)
            {
                ContestStickerSaveInfo info = new ContestStickerSaveInfo();
                // The upper bound is excluded, so the index stays within 0..Count-1, which is
                // 0..54 after InitStickerData.
                info.fileName = StickerFileNames[UnityEngine.Random.Range(0, StickerFileNames.Count)];
                info.postion = GetRandomStickerPostion();
                // The integer Range gives a square side from 50 to 99; a draw of 73 yields a size
                // of (73, 73).
                info.size = Vector2.one * UnityEngine.Random.Range(50, 100);
                // The integer overload yields a whole-degree tilt from -45 to 44 around z only.
                info.rotation = new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(-45, 45));
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>
        /// With null infos a fresh random layout is made. Passing stored infos rebuilds a saved
        /// layout. Each info becomes one Image under parent.
        /// </summary>
        public void CreateStickers(Transform parent, List<ContestStickerSaveInfo> infos = null)
        {
            if (infos == null)
            {
                infos = GetRandomStickerSaveInfos();
            }

            foreach (var item in infos)
            {

                Image sticker = CocoLoad.InstantiateOrCreate<Image>(string.Empty, parent, CocoLoad.TransStayOption.Non);
                // The path joins the folder and the file name, for example Stickers/icon_012.
                // Resources.Load returns null for a missing asset, which leaves the Image without
                // a sprite.
                sticker.sprite = Resources.Load<Sprite>("Stickers/" + item.fileName);
                sticker.transform.localPosition = item.postion;
                sticker.transform.localEulerAngles = item.rotation;
                sticker.GetComponent<RectTransform>().SetSize(item.size);
            }
        }

        /// <summary>
        /// Returns a two-element array: element 0 is the local position and element 1 the Euler
        /// rotation. Any index other than 0, 1 or 2 returns two zero vectors.
        /// </summary>
        public Vector3[] getCameraPosRotationByPhoneIndex(int idx)
        {
            Vector3 pos = Vector3.zero;
            Vector3 rot = Vector3.zero;

            if (idx == 0)
            {
                pos = new Vector3(0.026f, 1.701f, 0.604f);
                rot = new Vector3(21.678f, -175.534f, -1.289f);
            }
            else if (idx == 1)
            {
                pos = new Vector3(0.223f, 1.721f, 0.538f);
                rot = new Vector3(25.18f, -170.265f, 0.803f);
            }
            else if (idx == 2)
            {
                pos = new Vector3(0.057f, 1.72f, 0.58f);
                rot = new Vector3(25.1812f, -174f, -0.789f);
            }

            return new Vector3[2] { pos, rot };
        }

        /// <summary>
        /// Each entry pairs a filter type with a shader path and texture properties, each mapping a
        /// shader property name to a resource under filter/. Several types share one shader and
        /// differ only in textures, so the shader path alone does not identify a filter.
        /// </summary>
        void InitFilterDatas()
        {
            FilterDataDic = new Dictionary<GameInstaFilterType, GameInstaFilterData>();

            GameInstaFilterData data = null;

            data = new GameInstaFilterData(GameInstaFilterType.IF_Amaro, "Tallenor/UI/Default/Filter - Map");
            data.AddTextureProperty("_BlowoutTex", "filter/blackboard1024");
            data.AddTextureProperty("_OverlayTex", "filter/overlayMap");
            data.AddTextureProperty("_MainMapTex", "filter/amaroMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Rise, "Tallenor/UI/Default/Filter - Map");
            data.AddTextureProperty("_BlowoutTex", "filter/blackboard1024");
            data.AddTextureProperty("_OverlayTex", "filter/overlayMap");
            data.AddTextureProperty("_MainMapTex", "filter/riseMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Hudson, "Tallenor/UI/Default/Filter - Map");
            data.AddTextureProperty("_BlowoutTex", "filter/hudsonBackground");
            data.AddTextureProperty("_OverlayTex", "filter/overlayMap");
            data.AddTextureProperty("_MainMapTex", "filter/hudsonMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Xproii, "Tallenor/UI/Default/Filter - Vignette Map");
            data.AddTextureProperty("_MainMapTex", "filter/xproMap");
            data.AddTextureProperty("_VigMapTex", "filter/vignetteMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Sierra, "Tallenor/UI/Default/Filter - Map");
            data.AddTextureProperty("_BlowoutTex", "filter/sierraVignette");
            data.AddTextureProperty("_OverlayTex", "filter/overlayMap");
            data.AddTextureProperty("_MainMapTex", "filter/sierraMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Lomofi, "Tallenor/UI/Default/Filter - Lomo Map");
            data.AddTextureProperty("_MainMapTex", "filter/lomoMap");
            data.AddTextureProperty("_LomoMapTex", "filter/vignetteMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Earlybird, "Tallenor/UI/Default/Filter - EarlyBird Map");
            data.AddTextureProperty("_CurvesTex", "filter/earlyBirdCurves");
            data.AddTextureProperty("_OverlayTex", "filter/earlybirdOverlayMap");
            data.AddTextureProperty("_VigMapTex", "filter/vignetteMap");
            data.AddTextureProperty("_BlowoutTex", "filter/earlybirdBlowout");
            data.AddTextureProperty("_MainMapTex", "filter/earlybirdMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Sutro, "Tallenor/UI/Default/Filter - Sutro Map");
            data.AddTextureProperty("_MainMapTex", "filter/vignetteMap");
            data.AddTextureProperty("_MetalTex", "filter/sutroMetal");
            data.AddTextureProperty("_SoftLightTex", "filter/softLight");
            data.AddTextureProperty("_EdgeburnTex", "filter/sutroEdgeBurn");
            data.AddTextureProperty("_CurvesTex", "filter/sutroCurves");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Toaster, "Tallenor/UI/Default/Filter - Toaster Map");
            data.AddTextureProperty("_MetalTex", "filter/toasterMetal");
            data.AddTextureProperty("_SoftLightTex", "filter/toasterSoftLight");
            data.AddTextureProperty("_CurvesTex", "filter/toasterCurves");
            data.AddTextureProperty("_OverlayTex", "filter/toasterOverlayMapWarm");
            data.AddTextureProperty("_ColorshiftTex", "filter/toasterColorShift");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Brannan, "Tallenor/UI/Default/Filter - Brannan Map");
            data.AddTextureProperty("_ProcessTex", "filter/brannanProcess");
            data.AddTextureProperty("_BlowoutTex", "filter/brannanBlowout");
            data.AddTextureProperty("_ContrastTex", "filter/brannanContrast");
            data.AddTextureProperty("_LumaTex", "filter/brannanLuma");
            data.AddTextureProperty("_ScreenTex", "filter/brannanScreen");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Inkwell, "Tallenor/UI/Default/Filter - Inkwell Map");
            data.AddTextureProperty("_MainMapTex", "filter/inkwellMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Walden, "Tallenor/UI/Default/Filter - Lomo Map");
            data.AddTextureProperty("_MainMapTex", "filter/waldenMap");
            data.AddTextureProperty("_LomoMapTex", "filter/vignetteMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Hefe, "Tallenor/UI/Default/Filter - Hefe Map");
            data.AddTextureProperty("_EdgeburnTex", "filter/edgeBurn");
            data.AddTextureProperty("_MainMapTex", "filter/hefeMap");
            data.AddTextureProperty("_GradientTex", "filter/hefeGradientMap");
            data.AddTextureProperty("_SoftLightTex", "filter/hefeSoftLight");
            data.AddTextureProperty("_MetalTex", "filter/hefeMetal");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Valencia, "Tallenor/UI/Default/Filter - Valencia Map");
            data.AddTextureProperty("_MainMapTex", "filter/valenciaMap");
            data.AddTextureProperty("_GradientTex", "filter/valenciaGradientMap");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Nashville, "Tallenor/UI/Default/Filter - Nashville Map");
            data.AddTextureProperty("_MainMapTex", "filter/nashvilleMap");
            FilterDataDic.Add(data.FilterType, data);

            // Uses the same shader as the entry above but adds a blowout texture, so the two
            // filters look different.
            data = new GameInstaFilterData(GameInstaFilterType.IF_1977, "Tallenor/UI/Default/Filter - Nashville Map");
            data.AddTextureProperty("_MainMapTex", "filter/1977map");
            data.AddTextureProperty("_BlowoutTex", "filter/1977blowout");
            FilterDataDic.Add(data.FilterType, data);

            data = new GameInstaFilterData(GameInstaFilterType.IF_Lordkelvin, "Tallenor/UI/Default/Filter - Lordkelvin Map");
            data.AddTextureProperty("_MainMapTex", "filter/kelvinMap");
            FilterDataDic.Add(data.FilterType, data);

            // No texture properties are added, so this filter relies on its shader alone.
            data = new GameInstaFilterData(GameInstaFilterType.IF_Sepia, "Tallenor/UI/Default/Filter - Sepia Map");
            FilterDataDic.Add(data.FilterType, data);

        }

        /// <summary>
        /// Draws an int from 0 to the entry count minus one and casts it to the enum. With the 18
        /// entries registered above, that is a value from 0 to 17.
        /// </summary>
        public GameInstaFilterType getRandomFilterType()
        {
            return (GameInstaFilterType)UnityEngine.Random.Range(0, FilterDataDic.Keys.Count);
        }

    }
}
