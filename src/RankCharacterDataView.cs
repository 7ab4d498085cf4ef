/*
 * Keeps the ranking table the game shows: one row per drawn country plus the player's row, stored
 * in GameRecordStateModel.RankItemDataList. The singleton's first use runs InitData, which builds
 * the rows with CreateCountryListByClass when the saved list is empty, then puts the saved fans on
 * the player's row and ranks it with CalculateIndex. CalculateIndex sorts the shared list by fans
 * and records the player's 1-based rank in CharacterCurIndex and isLevelChanged. AddScoreByGroup
 * raises AI rows' fans and tallies each raise per flag in TestModeList.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenmeNia;
using Game;

/// <summary>
/// Rank character data.
/// </summary>

public class RankCharacterData
{
    public int Level;
    public string Name = string.Empty;
    /// <summary>
    /// Marks the player's row; InitData creates one, and CalculateIndex finds the player by it.
    /// </summary>
    public bool isMy;
    public string avatarImage = "50head/role_1";
    public int fansNum;
    public bool newTag;
    /// <summary>
    /// Name of the row's EGroupType, such as "A", copied from group by InitData; the player's row
    /// leaves it null.
    /// </summary>
    public string countryGroup;
    /// <summary>
    /// The name of the flag.
    /// </summary>
    public string countrySimpleName = "Flags/ad";
    public int videoDataIndex;

    public RankCharacterData()
    {
    }

    /// <summary>
    /// Clone this instance.
    /// </summary>
    public RankCharacterData Clone()
    {
        // Copies every field into a new instance, so changing the copy's values leaves this row
        // untouched.
        return new RankCharacterData () {
            Level = Level, Name = Name, isMy = isMy, avatarImage = avatarImage, fansNum = fansNum,
            newTag = newTag, countryGroup = countryGroup, countrySimpleName = countrySimpleName, videoDataIndex = videoDataIndex
        };
    }
}

public class RankCharacterDataView
{
    /// <summary>
    /// 1-based rank found by the latest CalculateIndex.
    /// </summary>
    public int CharacterCurIndex = 50;

    private static RankCharacterDataView _this;

    private GameRecordStateModel recordStateModel;

    /// <summary>
    /// Filled together with group by CreateCountryListByClass, so entry i of each list describes
    /// the same country row.
    /// </summary>
    private List<string> countrySimpleNameList;

    private List<string> group;

    public bool isLevelup;
    public bool isLevelChanged;

    /// <summary>
    /// One entry per flag name, summing the extra fans given to that flag across AddScoreByGroup
    /// calls.
    /// </summary>
    public List<DebugDataClass> TestModeList = new List<DebugDataClass>();

	/// <summary>
	/// Private, so Instance is the only way in; the first Instance access loads the saved model and
	/// runs InitData.
	/// </summary>
	private RankCharacterDataView ()
	{
        recordStateModel = CocoRoot.GetInstance<GameRecordStateModel>();
        InitData();
	}

    /// <summary>
    /// Gets the characters.
    /// </summary>
    /// <value>The characters.</value>
    public static RankCharacterDataView Instance
    {
        get
        {
            if (_this == null)
                _this = new RankCharacterDataView();
            return _this;
        }
    }

    /// <summary>
    /// The saved rows are made once: a row for each country drawn by group (CreateCountryListByClass), named
    /// after it, and the player's row under them (the player enters at the bottom). The player's row takes the
    /// saved fans and CalculateIndex ranks it; the row stays at its last rank, from where the popup moves it.
    /// </summary>
    public void InitData ()
    {
        List<RankCharacterData> list = recordStateModel.RankItemDataList;
        // An empty saved list means no table exists yet, so the rows are built once and kept in
        // the model.
        if (list.Count == 0)
        {
            string name = recordStateModel.GetRoleNameByRoleID(CocoRoot.GetInstance<GameGlobalData>().CurGameRoleId);
            CreateCountryListByClass();
            for (int i = 0; i < countrySimpleNameList.Count; i++)
            {
                int index = CountryJsonData.Instance.CountryIconNameToIndex(countrySimpleNameList[i]);
                list.Add(new RankCharacterData() { Name = CountryJsonData.Instance.GetCountryName(index), countrySimpleName = countrySimpleNameList[i], countryGroup = group[i] });
            }
            list.Add(new RankCharacterData() { Name = name, isMy = true, countrySimpleName = CountryJsonData.Instance.GetRecordCountryIcon() });
            // The player's row is last, so its rank equals the row count: 49 countries plus the
            // player give 50.
            recordStateModel.CharacterLastIndex = list.Count;
        }
        // Assumes the list has a row with isMy set, since Find returns null otherwise.
        RankCharacterData my = list.Find(x => x.isMy);
        my.fansNum = recordStateModel.CharacterFans;
        CalculateIndex(recordStateModel.LastCharacterFans);
        list.Remove(my);
        // Insert takes a 0-based slot, so rank 50 goes to slot 49; CharacterLastIndex must lie
        // between 1 and the row count.
        list.Insert(recordStateModel.CharacterLastIndex - 1, my);
    }

    /// <summary>
    /// Creates the name of the country list.
    /// </summary>
    void CreateCountryListByClass()
    {
        List<string> countryListA = new List<string>();
        List<string> countryListB = new List<string>();
        List<string> countryListC = new List<string>();
        List<string> countryListD = new List<string>();
        // clear directly since it will be used later anyway.
        group = new List<string>();
        countrySimpleNameList = new List<string>();

        List<CountryJsonInfo> countryList = CountryJsonData.Instance.GetCountryJsonInfoListByGroup(EGroupType.A);
        // The player's own flag; a draw that lands on it yields no AI row, so no rival shares it.
        string recordCountryIcon = CountryJsonData.Instance.GetRecordCountryIcon();
        for(var i = 0; i < countryList.Count; i++) {
            countryListA.Add(countryList[i].IconPath);
        }

        countryList = CountryJsonData.Instance.GetCountryJsonInfoListByGroup(EGroupType.B);
        for (var i = 0; i < countryList.Count; i++) {
            countryListB.Add(countryList [i].IconPath);
        }

        countryList = CountryJsonData.Instance.GetCountryJsonInfoListByGroup(EGroupType.C);
        for (var i = 0; i < countryList.Count; i++) {
            countryListC.Add(countryList [i].IconPath);
        }

        countryList = CountryJsonData.Instance.GetCountryJsonInfoListByGroup(EGroupType.D);
        for (var i = 0; i < countryList.Count; i++) {
            countryListD.Add(countryList [i].IconPath);
        }

        // One draw per entry of GameCountryGroups, without replacement, from the pool of that
        // entry's group. Random.Range excludes its upper bound, and each pool must hold at least
        // as many icons as its group has draws.
        for (var i = 0; i < RankData.Instance.GameCountryGroups.Count; i++)
        {
            int index = 0;
            if (RankData.Instance.GameCountryGroups[i] == EGroupType.A)
            {
                index = Random.Range(0, countryListA.Count);
                // The player's icon leaves the pool and the slot is skipped before group.Add, so
                // both lists stay aligned with one row fewer: 49 slots give 48 countries.
                if (countryListA[index] == recordCountryIcon)
                {
                    countryListA.RemoveAt(index);
                    continue;
                }
                countrySimpleNameList.Add(countryListA[index]);
                countryListA.RemoveAt(index);
            }else if (RankData.Instance.GameCountryGroups[i] == EGroupType.B)
            {
                index = Random.Range(0, countryListB.Count);
                if (countryListB[index] == recordCountryIcon)
                {
                    countryListB.RemoveAt(index);
                    continue;
                }
                countrySimpleNameList.Add(countryListB[index]);
                countryListB.RemoveAt(index);
            }else if (RankData.Instance.GameCountryGroups[i] == EGroupType.C)
            {
                index = Random.Range(0, countryListC.Count);
                if (countryListC[index] == recordCountryIcon)
                {
                    countryListC.RemoveAt(index);
                    continue;
                }
                countrySimpleNameList.Add(countryListC[index]);
                countryListC.RemoveAt(index);
            }else if (RankData.Instance.GameCountryGroups[i] == EGroupType.D)
            {
                index = Random.Range(0, countryListD.Count);
                if (countryListD[index] == recordCountryIcon)
                {
                    countryListD.RemoveAt(index);
                    continue;
                }
                countrySimpleNameList.Add(countryListD[index]);
                countryListD.RemoveAt(index);
            }
            group.Add(RankData.Instance.GameCountryGroups[i].ToString());
        }

        countryListA.Clear();
        countryListA = null;
        countryListB.Clear();
        countryListB = null;
        countryListC.Clear();
        countryListC = null;
        countryListD.Clear();
        countryListD = null;
    }

    public bool IsLevelup()
    {
        return this.isLevelup;
    }

    public void SortRankList()
    {
    }

    public void AdjustAICountryScore(int times)
    {
    }

    /// <summary>
    /// Sorts the shared model list in place by fansNum, highest first. List.Sort is not stable, so
    /// tied entries may swap order between calls. The rank is the player's list position. It stays
    /// 50 when no entry has isMy set.
    /// </summary>
    public void CalculateIndex(int oldFans)
    {
        int index = 50;
        List<RankCharacterData> list = recordStateModel.RankItemDataList;
        // Descending by fans: 30, 120 and 75 sort to 120, 75, 30.
        list.Sort(delegate(RankCharacterData left, RankCharacterData right) {
            if (left.fansNum < right.fansNum)
            {
                return 1;
            }
            else if (left.fansNum > right.fansNum)
            {
                return -1;
            }
            return 0;
        });
        // Scans every row, so the last isMy row wins; j is 0-based, so the third row gives rank 3.
        for (int j = 0; j < list.Count; j++)
        {
            if (list[j].isMy)
            {
                index = j + 1;
            }
        }
        // CharacterLastIndex is not written here, so the flag stays true until the caller saves
        // the new rank.
        this.isLevelChanged = recordStateModel.CharacterLastIndex != index;
        CharacterCurIndex = index;

    }

    /// <summary>
    /// Adds 1 fan to each neighbour row found by flag name, then adds score to times other rows
    /// picked at random, each at most once, and logs every change in TestModeList.
    /// </summary>
    private void AddScoreByGroup(List<RankCharacterData> characterDatas, RankCharacterData belowData, RankCharacterData aboveData, int score, int times)
    {
        List<RankCharacterData> list = new List<RankCharacterData>();
        // -1 marks a neighbour that is absent or not found, and no random index can equal it.
        int belowIdx = -1, aboveIdx = -1, randomIndex = 0;
        if (belowData != null)
        {
            belowIdx = characterDatas.FindIndex(x => x.countrySimpleName == belowData.countrySimpleName);
            if (belowIdx != -1)
            {
                characterDatas[belowIdx].fansNum += 1;
                DebugDataClass debugDataClass = new DebugDataClass(characterDatas[belowIdx].countrySimpleName, score, characterDatas[belowIdx].countryGroup);
                AddTestModeCountryList(debugDataClass); 
            }
        }
        if (aboveData != null)
        {
            aboveIdx = characterDatas.FindIndex(x => x.countrySimpleName == aboveData.countrySimpleName);
            if (aboveIdx != -1)
            {
                characterDatas[aboveIdx].fansNum += 1;
                DebugDataClass debugDataClass = new DebugDataClass(characterDatas[aboveIdx].countrySimpleName, score, characterDatas[aboveIdx].countryGroup);
                AddTestModeCountryList(debugDataClass);
            }
        }

        // The inner loop retries until it draws a row that is neither a neighbour nor already
        // raised, so times must leave enough such rows or the loop never ends.
        for (int i = 0; i < times; i++)
        {
            bool isFind = false;
            while (!isFind)
            {
                randomIndex = Random.Range(0, characterDatas.Count);
                if (randomIndex != belowIdx && randomIndex != aboveIdx && !list.Contains(characterDatas[randomIndex]))
                {
                    isFind = true;
                }
            }
            list.Add(characterDatas[randomIndex]);
            characterDatas[randomIndex].fansNum += score;
            DebugDataClass debugDataClass = new DebugDataClass(characterDatas[randomIndex].countrySimpleName, score, characterDatas[randomIndex].countryGroup);
            AddTestModeCountryList(debugDataClass);
        }

        list.Clear();
        list = null;
    }

    private void AddTestModeCountryList(DebugDataClass debugDataClass)
    {
        // Merges by flagName: the first entry for a flag is stored as given and later ones add
        // their extraScore to it, so 5 then 3 for one flag leaves 8.
        int index = TestModeList.FindIndex(x => x.flagName == debugDataClass.flagName);
        if (index == -1)
        {
            TestModeList.Add(debugDataClass);
        }else
        {
            TestModeList[index].extraScore += debugDataClass.extraScore;
        }
    }

    public List<string> GetRandomCoutryCodes(EGroupType pType)
    {
        string str = pType.ToString();
        List<string> list = new List<string>();
        return list;
    }
}
