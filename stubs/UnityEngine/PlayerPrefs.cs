// Stand-in for the Unity engine's PlayerPrefs (stubs/UnityEngine): key/value pairs kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        internal static void ResetState() => data = null;

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return data;
                foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    var p = line.Split('\t');
                    if (p.Length != 3) continue;
                    var key = Uri.UnescapeDataString(p[1]); var v = Uri.UnescapeDataString(p[2]);
                    data[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
                return data;
            }
        }
        static void Write()
        {
            var sb = new StringBuilder();
            foreach (var kv in Data)
            {
                var t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                var v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(t).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        public static void SetInt(string key, int value) { Data[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Data[key] = value; Write(); }
        public static void SetString(string key, string value) { Data[key] = value ?? ""; Write(); }
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Data.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Write(); }
        public static void DeleteAll() { Data.Clear(); Write(); }
        public static void Save() => Write();
    }
}
