// Stand-in for the Unity engine's Screen (stubs/UnityEngine): size, orientation and dpi are what the host sets.
namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        internal static int w = 1024, h = 768;
        internal static float screenDpi = 160;
        internal static void ResetState() { w = 1024; h = 768; screenDpi = 160; orientation = ScreenOrientation.LandscapeLeft; }
        public static int width => w;
        public static int height => h;
        public static float dpi => screenDpi;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// Always the whole screen; no notch or cut-out is ever reported.
        /// </summary>
        public static Rect safeArea => new Rect(0, 0, w, h);
        /// <summary>
        /// The refresh rate is fixed at 60, not read from a display.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = w, height = h, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; fullScreen = fullscreen; }
    }
}
