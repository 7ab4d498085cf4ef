/*
 * Enumerations shared across the game for layers, roles, UI buttons, store products, scenes, photo
 * filters and the steps and categories of the mini-games. Several enums space their values in
 * blocks or add marker members that bound a numeric range, so a range of values can stand for a
 * group.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// These numbers are the same as Unity's built-in layer indices; 3 is skipped because Unity
    /// leaves that slot empty.
    /// </summary>
    public enum GameLayerID
    {
        Default = 0,
        TransparentFX = 1,
        IgnoreRaycast = 2,
        Water = 4,
        UI = 5,
    }

    public enum GameRoleID
    {
        Tallenor = 0,
        Mark = 101,
        Cupid = 200
    }

    public enum TallenorUIButtonID
    {
        None = 0,
        Common_Back = 1,
        Common_Ok = 2,
        Common_Complete = 3,
        Common_Next = 4,

        /// <summary>
        /// Popup buttons start at 100, so their values cannot collide with the common buttons 1 to
        /// 4.
        /// </summary>
        Popup_Close = 100,
		Popup_Replay = 101,

    }

    public enum TallenorStoreID
    {
        /// <summary>
        /// Using -1 for None leaves 0 for FullVersion, so an unset product is told apart from the
        /// first real one.
        /// </summary>
        None = -1,
        FullVersion = 0,//解鎖全部
        AllItems = 1,//all items
        NoAds = 2, //去廣告
        Tasks = 3,//特別任務
        LovePotion = 4,//愛情藥水
        SpecialOffer = 5,//特別優惠
        Kiss = 6,//愛情親吻
        HairSalon = 7,
        Spa = 8
    }

    public enum TallenorSceneID
    {
        None = 0,
        CoverPage = 1,
        Map = 2,
        /// <summary>
        /// BasicSceneStart (3) and BasicSceneEnd (13) are markers, not scenes: the basic scenes
        /// hold 4 to 12, strictly between them.
        /// </summary>
        BasicSceneStart = 3,

        DressUp = 4,
        Makeup = 5,
        NailSalon = 6,
        Spa = 7,
        CoverShoot = 8,
        Gym = 9,
        Kiss = 10,
        Dance = 11,
        Hair = 12,


        BasicSceneEnd = 13,

        /// <summary>
        /// The date games take 101 to 108, between DateGameStart (100) and DateGameEnd (200), which
        /// leaves room for more.
        /// </summary>
        DateGameStart = 100,
        DateGame_Park = 100 + 1,
        DateGame_Nightclub = 100 + 2,
        DateGame_Home = 100 + 3,
        DateGame_Cinema = 100 + 4,
        DateGame_Restaurant = 100 + 5,
        DateGame_School = 100 + 6,
        DateGame_GYM = 100 + 7,
        DateGame_Shopping = 100 + 8,
        DateGameEnd = 200,
    }


    public enum GameInstaFilterType
    {
        IF_Lordkelvin = 0,
        IF_Inkwell = 1,
        IF_Sutro = 2,
        IF_Sepia = 3,
        IF_Xproii = 4,
        IF_Sierra = 5,
        IF_Lomofi = 6,
        IF_Earlybird = 7,
        IF_Rise = 8,
        IF_Toaster = 9,
        IF_Brannan = 10,
        IF_Amaro = 11,
        IF_Walden = 12,
        IF_Hefe = 13,
        IF_Valencia = 14,
        IF_Nashville = 15,
        IF_1977 = 16,
        IF_Hudson = 17
    }

	public enum ContestStep
	{
		None = 0,
		SelectScene = 1,
		Catwalk = 2,
		ApplyFilter = 3,
		Sticker = 4,
        Vote = 5,
        Result = 6,


	}

    public enum CoverShootType
    {
        Girls,
        Training,
        Boys
    }

    public enum CoverShootStep
    {
        SelectPhoto,
        FilterSticker,
        Uploaing,
        Preview
    }

    public enum MakeupEffectState
    {
        //Make-up
        GirlEye,
        BoyEye,

        GirlFace,
        Girleyebrow
    }

    public enum EDressupCategory
    {
        /// <summary>
        /// With no explicit values, None is 0 and is the default of an unset field.
        /// </summary>
        None,
        Bottom,
        Coat,
        Hat,
        Necklace,
        Shoes,
        Tops,
        Bracelet,
        Glasses,
        Moustache,
        Beards,
        Socks,
        Earring,
        Wings,
        Bow,
        Suit,
        Hair,
        Suit1,
        Cloud,
        Ornament,
        Tie,
        Dress,
        Suit2
    }

    /// <summary>How the current scene was entered.</summary>
    public enum SceneEntryFrom
    {
        None,
        From_Other,
        From_Done_Click
    }

    /// <summary>Progress stage of a scene.</summary>
    public enum SceneProgressType
    {
        /// <summary>
        /// Progress_2 is the only member, with value 0.
        /// </summary>
        Progress_2
    }

    /// <summary>Cupid's poses on the map.</summary>
    public enum ECupidMapAnimType
    {
        StandBy,
        Pose01,
        Pose02,
        Pose03
    }
}
