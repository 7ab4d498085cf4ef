/*
 * Turns rows of a published spreadsheet CSV into DateGameSceneLevel records and looks levels up by
 * their sceneLevel number. The base class downloads and splits the sheet, calls Resolve once per
 * data row, and saves the kept records as JSON at JsonPath. At run time DB is filled from that
 * JSON, and GetDateGameSceneLevelByDifficult searches it. Resolve reads four fixed scene columns
 * and a hard flag, then passes three six-column blocks to ResultObserver, which builds up to three
 * observer entries.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using LitJson;
public class DateGameGLDSynchronize : GoogleSheetDownloadSingleton<DateGameGLDSynchronize, DateGameSceneLevel>
{
    /// <summary>
    /// Streaming-assets file that holds the saved levels and is overwritten by each sheet
    /// synchronization.
    /// </summary>
    private string _jsonPath = System.IO.Path.Combine(Application.streamingAssetsPath, "DateGameGLDLevels.json");
    private string _googleSheetPath = "https://docs.google.com/spreadsheets/d/e/SHEET_ID_PLACEHOLDER/pub?gid=0&single=true&output=csv";


	public override string JsonPath
    {
        get { return _jsonPath; }
    }

    public override string GoogleSheetPath
    {
        get
        {
            return _googleSheetPath;
        }
    }

    /// <summary>
    /// Returns the first level whose sceneLevel equals pDifficult, or null when DB holds none;
    /// reading DB loads the JSON first if it is not loaded yet.
    /// </summary>
    public DateGameSceneLevel GetDateGameSceneLevelByDifficult(int pDifficult)
    {

        DateGameSceneLevel level = DB.Find(
            delegate (DateGameSceneLevel item)
            { return item.sceneLevel == pDifficult; }
        );
        return level;
    }

    protected override DateGameSceneLevel Resolve(string[] pItem)
    {
        DateGameSceneLevel data = new DateGameSceneLevel();
        data.ObserverLevelList = new List<DateGameObserverLevel>();
       
        List<DateGameObserverLevel> observerList = new List<DateGameObserverLevel>();

        string levelStr = pItem[0];
        // Column 0 is the level number; a row whose first cell is not an integer is dropped by
        // returning null.
        if (!int.TryParse(levelStr, out data.sceneLevel))
        {
            Debug.LogError("11111 : " + levelStr);
            return null;
        }

        string timeStr = pItem[1];
        // Columns 1 to 3 use the invariant culture, so "2.5" parses the same on every device, and
        // AllowThousands accepts "1,200" as 1200.
        if (!float.TryParse(timeStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.sceneTime))
        {
            Debug.LogError("22222");
            return null;
        }

        string progressBarUpStr = pItem[2];
        if (!float.TryParse(progressBarUpStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.sceneProcressBarUpTime))
        {
            Debug.LogError("33333");
            return null;
        }

        string progressBarDownStr = pItem[3];
        if (!float.TryParse(progressBarDownStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.sceneProcressBarDownTime))
        {
            Debug.LogError("44444");
            return null;
        }

        // Any non-empty text in column 13 marks the level hard, including "0"; columns 4 to 12 are
        // not read here.
        string isHardStr = pItem[13];
        data.isHard = !string.IsNullOrEmpty(isHardStr);




        // Observer blocks start at columns 14, 22 and 30 and are six wide, so GetIndex(14,6) gives
        // 14 to 19; columns 20-21 and 28-29 are skipped, and a row needs at least 36 cells to
        // reach index 35.
        int[] observer1index = GetIndex(14,6);
        int[] observer2index = GetIndex(22,6);
        int[] observer3index = GetIndex(30,6);

        DateGameObserverLevel observer1 = ResultObserver(pItem, observer1index);
        DateGameObserverLevel observer2 = ResultObserver(pItem, observer2index);
        DateGameObserverLevel observer3 = ResultObserver(pItem, observer3index);

        if(observer1 != null)
        {
            observerList.Add(observer1);
        }
        if (observer2 != null)
        {
            observerList.Add(observer2);
        }
        if (observer3 != null)
        {
            observerList.Add(observer3);
        }
        data.ObserverLevelList = observerList;
        if(observerList.Count == 0)
        {
            Debug.LogError("观察者为空 ： Difficult = " + pItem[0]);
        }
        return data;
    }

    private int[] GetIndex(int pStart,int pCount = 6)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < pCount; i++)
        {
            list.Add(pStart + i);
        }
        return list.ToArray();
    }

    private DateGameObserverLevel ResultObserver(string[] pItem,int[] pIndex)
    {
        System.Text.StringBuilder b = new System.Text.StringBuilder();
        foreach (var item in pIndex)
        {
            b.Append(pItem[item] + " ");
        }
        Debug.LogError(">>>>> : " + b);

        // The first cell of a block is a presence flag: empty or "0" means this observer slot is
        // unused.
        if (string.IsNullOrEmpty(pItem[pIndex[0]]) || pItem[pIndex[0]] == "0")
        {
            return null;
        }

        DateGameObserverLevel observer = new DateGameObserverLevel();

        bool result = true;

        // The &= operator does not short-circuit, so all five fields are parsed even after one
        // fails; one failure rejects the whole observer.
        result &= float.TryParse(pItem[pIndex[1]], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out observer.startTime);
        result &= float.TryParse(pItem[pIndex[2]], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out observer.idleTime_Min);
        result &= float.TryParse(pItem[pIndex[3]], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out observer.idleTime_Max);
        result &= float.TryParse(pItem[pIndex[4]], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out observer.warningTime);
        result &= float.TryParse(pItem[pIndex[5]], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out observer.observerTime);
        
        if (result)
        {
            return observer;
        }
        else
        {
            Debug.LogError("观察者解析失败 ：Difficult = " + pItem[0]);
            return null;
        }
    }
}
