// Stand-in for the Unity engine's Application (stubs/UnityEngine): data folders from settings or the working directory; URLs and quitting are logged.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        internal static string persistentPath, cachePath, streamingPath;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        internal static void ResetState() { quitting = null; logMessageReceived = null; }
        internal static void RaiseLog(string text, string stack, LogType type) => logMessageReceived?.Invoke(text, stack, type);

        static string Dir(string p) { Directory.CreateDirectory(p); return p; }
        static string DefaultPersistent()
        {
            var e = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            return !string.IsNullOrEmpty(e) ? e : Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
        }
        public static string persistentDataPath => Dir(persistentPath ?? DefaultPersistent());
        public static string temporaryCachePath => Dir(cachePath ?? Path.Combine(persistentDataPath, "Cache"));
        public static string streamingAssetsPath => streamingPath ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>
        /// The platform and the player-settings values below are fixed in this stub; Unity reads
        /// them from the running build.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => false;
        public static bool isFocused => true;
        public static string version => "1.0";
        public static string unityVersion => "2018.4.0f1";
        public static string identifier => "com.example.game";
        public static string bundleIdentifier => identifier;
        public static string productName => "Game";
        public static string companyName => "Company";
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        /// <summary>
        /// Always NotReachable here, unlike Unity, which reports the device's network state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        /// <summary>
        /// Only printed; Unity hands the URL to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            EngineHost.QuitRequested = true;
            quitting?.Invoke();
            EngineHost.BroadcastToAll("OnApplicationQuit");
        }
    }
}
