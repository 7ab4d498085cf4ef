/*
 * Generic base for tables kept as a JSON file and refreshed from a published spreadsheet. Each
 * subclass T supplies the file and sheet locations and a Resolve that turns one CSV row into a K.
 * Instance creates one T and loads its JSON, and DB reloads whenever the list is still null.
 * SynchGoogleSheet downloads and parses the sheet, resolves every row after the header, and
 * overwrites the JSON file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

using LitJson;

public interface IGoogleDownload
{
    void Init();
    void SynchGoogleSheet();
}

public abstract class GoogleSheetDownloadSingleton<T, K> : IGoogleDownload where T : IGoogleDownload, new() where K : class
{
    private static T _Instance;

    private List<K> _data;

    public List<K> DB
    {
        get
        {
            // A failed load leaves _data null, so each DB read retries Init until the file loads.
            if (_data == null)
            {
                Init();
            }

            return _data;
        }
    }

    public static T Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new T();
                _Instance.Init();
            }

            return _Instance;
        }
    }

    public abstract string JsonPath
    {
        get;
    }

    public abstract string GoogleSheetPath
    {
        get;
    }

    protected GoogleSheetDownloadSingleton()
    {

    }

    public virtual void Init()
    {


        _data = LoadJsonConfig();
    }

    private List<K> LoadJsonConfig()
    {
        string text;
        // On Android the streaming-assets path lies inside the package, so it is read through WWW
        // instead of File.
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(JsonPath);

            while (!www.isDone)
            {

            }
            if (!string.IsNullOrEmpty(www.error))
            {
                return null;
            }
            text = www.text;
        }
        else
        {
            if (!File.Exists(JsonPath))
            {
                Debug.LogError("路径不存在 ： " + JsonPath);
                return null;
            }
            text = File.ReadAllText(JsonPath);
        }
        return JsonMapper.ToObject<List<K>>(text);
    }

    public void SynchGoogleSheet()
    {
        string[][] result = LoadFromWeb(GoogleSheetPath);

        if (result == null)
        {
            return;
        }
        _data = new List<K>();
        // Row 0 is treated as the header, and rows that Resolve rejects with null are dropped.
        for (int i = 1; i < result.Length; i++)
        {
            K data = Resolve(result[i]);

            if (data != null)
            {
                _data.Add(data);
            }
        }

        // The file is overwritten only after a successful download, and OnResolveEnd runs after
        // the write.
        string text = JsonMapper.ToJson(_data);
        File.WriteAllText(JsonPath, text);
        OnResolveEnd();
    }

    protected virtual void OnResolveEnd()
    {

    }

    protected abstract K Resolve(string[] pItem);

    protected virtual string[][] LoadFromWeb(string url)
    {
        WWW www = new WWW(url);
        string[][] result = null;
        Debug.LogError("开始下载表格数据");
        while (!www.isDone)
        {
            
        }
        if (www.error == null)
        {
            Debug.LogError("表格数据下载成功");
            result = CsvParser2.Parse(www.text);
        }
        else
        {
            Debug.LogError("表格数据下载失败 需要小飞机全局翻墙!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        }
        return result;
    }

}
