/*
 * Holds the serialisable fields behind GameRecordStateModel, named "GameRecordState" for the state
 * store. The fields start from their initializers, which give a fresh player level 1, a time cap
 * of 100, two zeroed gift open times and empty lists. Clone gives the copy its own collections, so
 * editing the copy's lists, dictionary or array never changes this record.
 */
using System;
using System.Collections.Generic;
using TabTale;

namespace Game
{
    /// <summary>
    /// The saved game record: cupid level and exp, missions, tutorial flags, rewards, fans, ranking
    /// and the keyed counters (scene completions, shown hints).
    /// </summary>
    public class GameRecordStateData : IStateData
    {
        public string appVersion = "0.0.0";
        /// <summary>
        /// Keyed counters and flags, read and written through the model's HasKey, GetInt and
        /// SetData, where a flag is stored as 1 or 0.
        /// </summary>
        public Dictionary<string, int> values = new Dictionary<string, int>();

        public int cupidLevel = 1;
        public int cupidExp;
        public int preLevel = 1;
        public int preExp;
        public bool preLevelUp;
        public int giftCount;
        public List<CupidLevelUpData> cupidLevelUpDatas = new List<CupidLevelUpData>();

        /// <summary>
        /// This list has no initializer, so it stays null until assigned; ToLogString and Clone
        /// both allow for that.
        /// </summary>
        public List<MissionData> missionDatas;
        public int curMissionID;
        public int createMissionCount;
        public TallenorSceneID curSceneId;
        public bool lastKissFail;
        public int dateEnterTime;
        public int dateGameFinishedTimes;
        public long firstEnterGameGameDateTimeTicker;

        public bool isFirstTaskComplete;
        public bool isSecondTaskComplete;
        public bool isThirdTaskComplete;
        public bool isFourthTaskComplete;
        public bool isLevelUpTipComplete;
        public bool isCupidDressTipComplete;
        public bool isFirstOpenSubTask;
        public bool showRateUs;
        public bool isUpdateBuyAds;

        public int curTimeCount;
        public int maxTimeCount = 100;
        public List<string> timeBounsGiftIDs = new List<string>();
        /// <summary>
        /// Two open-time slots that GameNotificationCommand compares with seconds since 1970 to
        /// find the next future one.
        /// </summary>
        public long[] cupidRVGiftOpenTime = new long[2];
        public string recordRvItemId = string.Empty;
        public List<string> gainCupidDressList = new List<string>();
        public List<string> gainCupidRvDressList = new List<string>();
        public List<string> newItemIDsList = new List<string>();
        public bool unLockAllItem;
        public int powerNumber;
        public DateTime specialOfferTime;

        /// <summary>
        /// Starts at -1 rather than 0, unlike the other counters.
        /// </summary>
        public int curSelectFinger = -1;
        public int bounsCount;
        public List<string> bounsItemList = new List<string>();

        public int girlFans;
        public int boyFans;
        public int lastCharacterFans;
        public int characterLastIndex = 50;
        public int countryLastIndex = 8;
        public int showCompleteTimes;
        public List<RankCharacterData> rankItemDataList = new List<RankCharacterData>();

        public string GetStateName()
        {
            return "GameRecordState";
        }

        public string ToLogString()
        {
            // Reports 0 missions when the list is still null rather than reading Count on it.
            return string.Format("GameRecordState: level={0} exp={1} missions={2}", cupidLevel, cupidExp,
                missionDatas == null ? 0 : missionDatas.Count);
        }

        public IStateData Clone()
        {
            // MemberwiseClone copies every value field and shares every reference; the lines below
            // give the copy its own dictionary, lists and array. The entries inside them are not
            // cloned here.
            GameRecordStateData copy = (GameRecordStateData)MemberwiseClone();
            copy.values = new Dictionary<string, int>(values);
            copy.cupidLevelUpDatas = new List<CupidLevelUpData>(cupidLevelUpDatas);
            // A null mission list stays null in the copy, since a list cannot be built from null.
            copy.missionDatas = missionDatas == null ? null : new List<MissionData>(missionDatas);
            copy.timeBounsGiftIDs = new List<string>(timeBounsGiftIDs);
            // Array Clone makes a new array holding the same two times.
            copy.cupidRVGiftOpenTime = (long[])cupidRVGiftOpenTime.Clone();
            copy.gainCupidDressList = new List<string>(gainCupidDressList);
            copy.gainCupidRvDressList = new List<string>(gainCupidRvDressList);
            copy.newItemIDsList = new List<string>(newItemIDsList);
            copy.bounsItemList = new List<string>(bounsItemList);
            copy.rankItemDataList = new List<RankCharacterData>(rankItemDataList);
            return copy;
        }
    }
}
