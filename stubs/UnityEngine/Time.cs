// Stand-in for the Unity engine's Time (stubs/UnityEngine): the fixed-step clock EngineHost advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => EngineHost.inFixed ? EngineHost.fixedDeltaTime : EngineHost.delta;
        public static float unscaledDeltaTime => EngineHost.unscaledDelta;
        /// <summary>
        /// Gives the raw frame delta, where Unity smooths deltaTime over recent frames.
        /// </summary>
        public static float smoothDeltaTime => EngineHost.delta;
        public static float time => EngineHost.inFixed ? (float)EngineHost.fixedTime : (float)EngineHost.time;
        public static float unscaledTime => (float)EngineHost.unscaledTime;
        /// <summary>
        /// Equals unscaledTime here, while Unity's value keeps advancing in real time during a
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup => (float)EngineHost.unscaledTime;
        public static float timeSinceLevelLoad => (float)(EngineHost.time - EngineHost.levelLoadTime);
        public static float fixedTime => (float)EngineHost.fixedTime;
        public static float fixedUnscaledDeltaTime => EngineHost.fixedDeltaTime;
        public static int frameCount => EngineHost.frameCount;
        public static int renderedFrameCount => EngineHost.frameCount;
        public static float timeScale { get => EngineHost.timeScale; set => EngineHost.timeScale = value < 0 ? 0 : value; }
        public static float fixedDeltaTime { get => EngineHost.fixedDeltaTime; set => EngineHost.fixedDeltaTime = value; }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int captureFramerate { get; set; }
    }
}
