/*
 * Wraps GameRecordStateData in properties for the rest of the game. Each setter writes one field
 * and calls Save straight away, so setting three properties in a row saves three times. Getters of
 * lists and the gift-time array hand out the live objects, and a change made through them is not
 * followed by a Save from this model. Keyed counters go through HasKey, GetInt and SetData on the
 * values dictionary. CharacterFans and CountryScore are derived from the fan counts and are never
 * stored.
 */
using System;
using System.Collections.Generic;
using TabTale;

namespace Game
{
    /// <summary>
    /// The game's saved record (see GameRecordStateData). Every setter saves at once; a list changed in
    /// place is saved when it is assigned back to its property, as the callers do.
    /// </summary>
    public class GameRecordStateModel : StateModel<GameRecordStateData>
    {
        /// <summary>
        /// Read-only here; nothing in this model changes the saved app version.
        /// </summary>
        public string AppVersion { get { return _data.appVersion; } }
        public int CupidLevel { get { return _data.cupidLevel; } set { _data.cupidLevel = value; Save(); } }
        public int CupidExp { get { return _data.cupidExp; } set { _data.cupidExp = value; Save(); } }
        public int PreLevel { get { return _data.preLevel; } set { _data.preLevel = value; Save(); } }
        public int PreExp { get { return _data.preExp; } set { _data.preExp = value; Save(); } }
        public bool PreLevelUp { get { return _data.preLevelUp; } set { _data.preLevelUp = value; Save(); } }
        public int GiftCount { get { return _data.giftCount; } set { _data.giftCount = value; Save(); } }
        public List<CupidLevelUpData> CupidLevelUpDatas { get { return _data.cupidLevelUpDatas; } set { _data.cupidLevelUpDatas = value; Save(); } }
        public List<MissionData> MissionDatas { get { return _data.missionDatas; } set { _data.missionDatas = value; Save(); } }
        public int CurMissionID { get { return _data.curMissionID; } set { _data.curMissionID = value; Save(); } }
        public int CreateMissionCount { get { return _data.createMissionCount; } set { _data.createMissionCount = value; Save(); } }
        public TallenorSceneID CurSceneId { get { return _data.curSceneId; } set { _data.curSceneId = value; Save(); } }
        public bool LastKissFail { get { return _data.lastKissFail; } set { _data.lastKissFail = value; Save(); } }
        public int DateEnterTime { get { return _data.dateEnterTime; } set { _data.dateEnterTime = value; Save(); } }
        public int DateGameFinishedTimes { get { return _data.dateGameFinishedTimes; } set { _data.dateGameFinishedTimes = value; Save(); } }
        public long FirstEnterGameGameDateTimeTicker { get { return _data.firstEnterGameGameDateTimeTicker; } set { _data.firstEnterGameGameDateTimeTicker = value; Save(); } }
        public bool IsFirstTaskComplete { get { return _data.isFirstTaskComplete; } set { _data.isFirstTaskComplete = value; Save(); } }
        public bool IsSecondTaskComplete { get { return _data.isSecondTaskComplete; } set { _data.isSecondTaskComplete = value; Save(); } }
        public bool IsThirdTaskComplete { get { return _data.isThirdTaskComplete; } set { _data.isThirdTaskComplete = value; Save(); } }
        public bool IsFourthTaskComplete { get { return _data.isFourthTaskComplete; } set { _data.isFourthTaskComplete = value; Save(); } }
        public bool IsLevelUpTipComplete { get { return _data.isLevelUpTipComplete; } set { _data.isLevelUpTipComplete = value; Save(); } }
        public bool IsCupidDressTipComplete { get { return _data.isCupidDressTipComplete; } set { _data.isCupidDressTipComplete = value; Save(); } }
        /// <summary>
        /// Has no setter, so this model cannot change or save this flag.
        /// </summary>
        public bool IsFirstOpenSubTask { get { return _data.isFirstOpenSubTask; } }
        public bool ShowRateUs { get { return _data.showRateUs; } set { _data.showRateUs = value; Save(); } }
        public bool IsUpdateBuyAds { get { return _data.isUpdateBuyAds; } set { _data.isUpdateBuyAds = value; Save(); } }
        public int CurTimeCount { get { return _data.curTimeCount; } set { _data.curTimeCount = value; Save(); } }
        /// <summary>
        /// Read-only; a new record holds 100 here.
        /// </summary>
        public int MaxTimeCount { get { return _data.maxTimeCount; } }
        public List<string> TimeBounsGiftIDs { get { return _data.timeBounsGiftIDs; } set { _data.timeBounsGiftIDs = value; Save(); } }
        /// <summary>
        /// Returns the live two-slot array, which GameNotificationCommand reads; writing one
        /// element leaves Save uncalled, while assigning a whole array saves.
        /// </summary>
        public long[] CupidRVGiftOpenTime { get { return _data.cupidRVGiftOpenTime; } set { _data.cupidRVGiftOpenTime = value; Save(); } }
        /// <summary>
        /// A property despite the Get prefix, read and set like the others.
        /// </summary>
        public string GetRecordRvItemId { get { return _data.recordRvItemId; } set { _data.recordRvItemId = value; Save(); } }
        public List<string> GainCupidDressList { get { return _data.gainCupidDressList; } set { _data.gainCupidDressList = value; Save(); } }
        public List<string> GainCupidRvDressList { get { return _data.gainCupidRvDressList; } set { _data.gainCupidRvDressList = value; Save(); } }
        public List<string> NewItemIDsList { get { return _data.newItemIDsList; } set { _data.newItemIDsList = value; Save(); } }
        /// <summary>
        /// Read-only through this model.
        /// </summary>
        public bool UnLockAllItem { get { return _data.unLockAllItem; } }
        public int PowerNumber { get { return _data.powerNumber; } set { _data.powerNumber = value; Save(); } }
        /// <summary>
        /// A property with a lower-case name that saves on set like the rest.
        /// </summary>
        public DateTime specialOfferTime { get { return _data.specialOfferTime; } set { _data.specialOfferTime = value; Save(); } }
        public int CurSelectFinger { get { return _data.curSelectFinger; } set { _data.curSelectFinger = value; Save(); } }
        public int BounsCount { get { return _data.bounsCount; } set { _data.bounsCount = value; Save(); } }
        /// <summary>
        /// Has no setter, so an in-place change to this list cannot be followed by a save through
        /// the property.
        /// </summary>
        public List<string> BounsItemList { get { return _data.bounsItemList; } }
        public int GirlFans { get { return _data.girlFans; } set { _data.girlFans = value; Save(); } }
        public int BoyFans { get { return _data.boyFans; } set { _data.boyFans = value; Save(); } }
        public int LastCharacterFans { get { return _data.lastCharacterFans; } set { _data.lastCharacterFans = value; Save(); } }
        public int CharacterLastIndex { get { return _data.characterLastIndex; } set { _data.characterLastIndex = value; Save(); } }
        public int CountryLastIndex { get { return _data.countryLastIndex; } set { _data.countryLastIndex = value; Save(); } }
        /// <summary>The player's score in the country ranking (CountryScoreDataTool.CheckLevel): the saved fans.</summary>
        public int CountryScore { get { return CharacterFans; } }
        /// <summary>
        /// Read-only; nothing in this model counts it up.
        /// </summary>
        public int ShowCompleteTimes { get { return _data.showCompleteTimes; } }
        public List<RankCharacterData> RankItemDataList { get { return _data.rankItemDataList; } }

        /// <summary>All the player's fans, girl and boy.</summary>
        public int CharacterFans { get { return _data.girlFans + _data.boyFans; } }

        /// <summary>True once a keyed value (counter or flag) was set.</summary>
        public bool HasKey(string key)
        {
            // True even when the stored value is 0, so a key set to false still counts as present.
            return _data.values.ContainsKey(key);
        }

        /// <summary>The keyed value, 0 when it was never set (a flag reads 1 when set true).</summary>
        public int GetInt(string key)
        {
            // Unset keys read 0. Example: GetInt("x") on a new record returns 0, and after
            // SetData("x", 5) it returns 5.
            int value;
            return _data.values.TryGetValue(key, out value) ? value : 0;
        }

        public void SetData(string key, int value)
        {
            // The indexer adds a new key or overwrites an old one, then the whole record is saved.
            _data.values[key] = value;
            Save();
        }

        public void SetData(string key, bool value)
        {
            // Stored as 1 or 0, so GetInt reads a true flag back as 1.
            SetData(key, value ? 1 : 0);
        }

        /// <summary>The name the player's role goes by.</summary>
        public string GetRoleNameByRoleID(GameRoleID roleID)
        {
            // Tallenor is shown as "Coco" and Mark as "Mark"; any other ID falls back to its enum
            // name, for example Cupid becomes "Cupid".
            switch (roleID)
            {
                case GameRoleID.Tallenor: return "Coco";
                case GameRoleID.Mark: return "Mark";
                default: return roleID.ToString();
            }
        }
    }
}
