/*
 * Holds one country entry read from a LitJson object: code, English and Chinese names, and group.
 * The flag path is built from the lower-cased code, so code "US" gives "Flags/us".
 */
using LitJson;
using UnityEngine;
using TabTale;
using ZenmeNia;
using Game;

public class CountryJsonInfo
{
    private const string CODE = "code";
    private const string EN = "en";
    private const string CN = "cn";
    private const string GROUP = "group";
    private const string FLAG_PATH = "Flags/{0}";

    string code;
    string en;
    string cn;
    string group;

    string icon_path;

    public CountryJsonInfo(JsonData data)
    {
        code = data[CODE].ToString();
        en = data[EN].ToString();
        cn = data[CN].ToString();
        group = data[GROUP].ToString();
        icon_path = string.Format(FLAG_PATH, Code.ToLower());
    }

    public string Code { get { return code; } }
    public string En { get { return en; } }
    public string Cn { get { return cn; } }
    public string Group { get { return group; } }
    public string IconPath { get { return icon_path; } }
}
