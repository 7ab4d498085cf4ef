/*
 * Lazy singleton that loads the "countryjson" text resource with LitJson and builds a dictionary
 * of CountryJsonInfo keyed by country code. It answers lookups by code or by position. Positions
 * come from enumerating the dictionary, so the index getters, the index converters and the stored
 * record index all share that one enumeration order. The player's chosen country is stored as such
 * an index in the record state model, and writing a new value fires CountryChangeSignal. A
 * separate list of flag paths is drawn from at random, each drawn entry removed.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using TabTale;
using ZenmeNia;

public class CountryJsonData
{
    const string recordCountryIndexKey = "Record_Country_index";

    #region Singleton

    private static CountryJsonData _this;

    /// <summary>
    /// Order matters: the record model must exist before RecordCountryIndex is read, and both the
    /// dictionary and the parsed JSON must exist before CreateCountryDataList fills one from the
    /// other.
    /// </summary>
    private CountryJsonData()
    {
        recordStateModel = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        // An unset index (getter returns -1) becomes 1, the second entry in enumeration order;
        // this goes through the setter, so CountryChangeSignal fires during construction.
        if (RecordCountryIndex < 0) RecordCountryIndex = 1;

        m_jsonDataDic = new Dictionary<string, CountryJsonInfo>();
        InitJsonData();
        CreateCountryDataList();
    }

    public static CountryJsonData Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new CountryJsonData();
            }
            return _this;
        }
    }

    #endregion

    string path = "countryjson";
    JsonData jd;
    Game.GameRecordStateModel recordStateModel;

    public strange.extensions.signal.impl.Signal CountryChangeSignal = new strange.extensions.signal.impl.Signal();
    
    List<string> specialCountryList;

    #region Public Method

    /// <summary>
    /// 初始化Json数据
    /// </summary>
    private void InitJsonData()
    {
        // A missing resource leaves jd null, so the dictionary stays empty: the count is 0 and
        // every lookup returns null or an empty string.
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null)
        {
            return;
        }

        jd = JsonMapper.ToObject(textAsset.text);
    }

    public int GetCountryCount()
    {
        if (m_jsonDataDic == null)
        {
            return 0;
        }

        return m_jsonDataDic.Count;
    }

    /// <summary>
    /// 获取国家Json信息类
    /// </summary>
    public CountryJsonInfo GetCountryInfoByIndex(int index)
    {
        // Walks the keys counting up to index, e.g. index 2 returns the third entry; a negative
        // index or one at or past the count returns null. Cost grows with the index.
        if (m_jsonDataDic != null)
        {
            int i = 0;
            foreach (string key in m_jsonDataDic.Keys)
            {
                if (i == index)
                {
                    return m_jsonDataDic[key];
                }
                i = i + 1;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取国家Json信息类
    /// </summary>
    public CountryJsonInfo GetCountryInfoByCode(string code)
    {
        CountryJsonInfo info = null;
        if (m_jsonDataDic != null)
        {
            // Unknown codes leave info null; Dictionary throws on a null key, so code must be
            // non-null.
            m_jsonDataDic.TryGetValue(code, out info);
        }

        return info;
    }

    /// <summary>
    /// 获取国家名字
    /// </summary>
    public string GetCountryName(int i)
    {
        CountryJsonInfo data = GetCountryInfoByIndex(i);
        if (data != null)
        {
            return data.En;
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取国家Icon名字
    /// </summary>
    public string GetCountryIcon(int i)
    {
        CountryJsonInfo data = GetCountryInfoByIndex(i);
        if (data != null)
        {
            return data.IconPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取国家Icon名字
    /// </summary>
    public string GetCountryIcon(string code)
    {
        CountryJsonInfo data = GetCountryInfoByCode(code);
        if (data != null)
        {
            return data.IconPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取国家Code
    /// </summary>
    public string GetCountryCode(int i)
    {
        CountryJsonInfo data = GetCountryInfoByIndex(i);
        if (data != null)
        {
            return data.Code;
        }

        return string.Empty;
    }

    /// <summary>
    /// 根据玩家记录的国家信息,获取存储的国家真实名字(如US->United States);
    /// </summary>
    public string GetRecordCountryName()
    {
        return GetCountryName(RecordCountryIndex);
    }

    /// <summary>
    /// 通过找到该国家对应列表的Index;
    /// </summary>
    public int CountryIconNameToIndex(string countryIconName)
    {
        // Returns the position of the first entry whose IconPath matches; no match also returns 0,
        // so it cannot be told apart from the first country.
        int index = 0;
        foreach (CountryJsonInfo jsinfo in m_jsonDataDic.Values)
        {
            if (jsinfo.IconPath.Equals(countryIconName))
            {
                return index;
            }
            index++;
        }

        return 0;
    }

    /// <summary>
    /// 通过CountryCode找到该国对应列表的Index;
    /// </summary>
    public int CountryCodeToIndex(string countryCode)
    {
        // Returns the key's position in enumeration order; an unknown code falls back to 0, the
        // same as the first country.
        int index = 0;
        foreach (string key in m_jsonDataDic.Keys)
        {
            if (countryCode == key)
            {
                return index;
            }
            index++;
        }

        return 0;
    }

    /// <summary>
    /// 获取国家图标
    /// </summary>
    public string GetRecordCountryIcon()
    {
        return GetCountryIcon(RecordCountryIndex);
    }

    /// <summary>
    /// 获取随机国家图标
    /// </summary>
    public string GetRandomCountryIcon()
    {
        int randomIndex = GetRandomCountryIndex();
        CountryJsonInfo data = GetCountryInfoByIndex(randomIndex);
        if (data != null)
        {
            return data.IconPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// Random.Range with integers excludes the upper bound, so the result is 0 to count-1; with no
    /// countries it returns 0, which then looks up nothing.
    /// </summary>
    public int GetRandomCountryIndex()
    {
        int count = GetCountryCount();
        int randomIndex = Random.Range(0, count);
        return randomIndex;
    }

    public string GetRadnomCountryCode()
    {
        return GetCountryCode(GetRandomCountryIndex());
    }

    public List<CountryJsonInfo> GetCountryJsonInfoListByGroup(EGroupType group)
    {
        // Compares each entry's group string with the enum member name, so group values in the
        // JSON must match those names exactly, case included.
        List<CountryJsonInfo> proper = new List<CountryJsonInfo>();
        string value = group.ToString();
        foreach (string key in m_jsonDataDic.Keys)
        {
            var info = m_jsonDataDic[key];
            if (info == null)
            {
                continue;
            }

            if (info.Group.Equals(value))
            {
                proper.Add(info);
            }
        }
        return proper;
    }

    public CountryJsonInfo GetDefaultJsonInfo()
    {
        return GetCountryInfoByCode("US");
    }

    /// <summary>
    /// Some paths are listed twice, so they are likelier to be drawn. The player's own flag is
    /// added unless it is already listed, in which case "Flags/il" is added instead, so the list
    /// always starts with 15 entries.
    /// </summary>
    public void InitSpecialCountry()
    {
        specialCountryList = new List<string>();
        specialCountryList.Add("Flags/us");
        specialCountryList.Add("Flags/us");
        specialCountryList.Add("Flags/ru");
        specialCountryList.Add("Flags/ru");
        specialCountryList.Add("Flags/br");
        specialCountryList.Add("Flags/br");
        specialCountryList.Add("Flags/ca");
        specialCountryList.Add("Flags/cn");
        specialCountryList.Add("Flags/fr");
        specialCountryList.Add("Flags/de");
        specialCountryList.Add("Flags/jp");
        specialCountryList.Add("Flags/ro");
        specialCountryList.Add("Flags/hu");
        specialCountryList.Add("Flags/bg");
        if (specialCountryList.Contains(CountryJsonData.Instance.GetRecordCountryIcon()))
        {
            specialCountryList.Add("Flags/il");
        }
        else
        {
            specialCountryList.Add(CountryJsonData.Instance.GetRecordCountryIcon());
        }
    }

    /// <summary>
    /// Draws a random entry and removes it. The result is empty when the list was never initialised
    /// or is used up, e.g. on the 16th call after InitSpecialCountry. Paths listed twice can be
    /// returned twice.
    /// </summary>
    public string GetSpecialCountry()
    {
        string path = string.Empty;
        if (specialCountryList != null && specialCountryList.Count > 0)
        {
            int index = Random.Range(0, specialCountryList.Count);
            path = specialCountryList[index];
            specialCountryList.RemoveAt(index);
        }

        return path;
    }
    #endregion

    #region Country Json Data

    Dictionary<string, CountryJsonInfo> m_jsonDataDic;

    /// <summary>
    /// Returns -1 when the record model has no saved index.
    /// </summary>
    public int RecordCountryIndex
    {
        get
        {
            if (!recordStateModel.HasKey(recordCountryIndexKey))
            {
                return -1;
            }

            return recordStateModel.GetInt(recordCountryIndexKey);
        }

        // Writing the same index again still stores it but dispatches no signal.
        set
        {
            // The new value is stored before the signal fires, so listeners read the new index.
            bool changed = RecordCountryIndex != value;
            recordStateModel.SetData(recordCountryIndexKey, value);
            if (changed)
            {
                CountryChangeSignal.Dispatch();
            }
        }
    }

    public string RecordCountryCode
    {
        get
        {
            return GetCountryCode(RecordCountryIndex);
        }
    }

    /// <summary>
    /// 创建国家列表
    /// </summary>
    void CreateCountryDataList()
    {
        // Expects a JSON array and builds one entry per non-null element; Dictionary.Add throws on
        // a repeated code, so codes in the file must be unique.
        if (jd == null || jd.Count == 0)
        {
            return;
        }

        for (int i = 0; i < jd.Count; i++)
        {
            JsonData data = jd[i];
            if (data == null)
            {
                continue;
            }

            CountryJsonInfo info = new CountryJsonInfo(data);
            m_jsonDataDic.Add(info.Code, info);
        }
    }
    #endregion
}
