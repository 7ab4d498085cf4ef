// Stand-in for the Unity engine's Input (stubs/UnityEngine): mouse, touches, keys and axes are what the host sets (EngineHost.Set...); Down/Up are per frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
        public float pressure { get; set; }
        public float radius { get; set; }
    }

    public static class Input
    {
        internal static Vector3 mousePos, lastMousePos;
        internal static readonly bool[] mouseButtons = new bool[7];
        static readonly bool[] prevButtons = new bool[7];
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> prevKeys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string typed = "";
        static Vector3 frameMouseDelta;

        internal static void ResetState()
        {
            mousePos = lastMousePos = frameMouseDelta = Vector3.zero; touches = new Touch[0]; keys.Clear(); prevKeys.Clear(); axes.Clear(); typed = "";
            for (var i = 0; i < mouseButtons.Length; i++) mouseButtons[i] = prevButtons[i] = false;
            multiTouchEnabled = true; simulateMouseWithTouches = true;
        }
        internal static void BeginFrame() { frameMouseDelta = mousePos - lastMousePos; }
        internal static void EndFrame()
        {
            for (var i = 0; i < mouseButtons.Length; i++) prevButtons[i] = mouseButtons[i];
            prevKeys.Clear(); prevKeys.UnionWith(keys); lastMousePos = mousePos; typed = "";
        }

        public static Vector3 mousePosition => mousePos;
        public static Vector2 mouseScrollDelta => new Vector2(0, GetAxis("Mouse ScrollWheel"));
        /// <summary>
        /// Always true here, while Unity reports whether a mouse is actually attached.
        /// </summary>
        public static bool mousePresent => true;
        public static bool GetMouseButton(int b) => mouseButtons[b];
        public static bool GetMouseButtonDown(int b) => mouseButtons[b] && !prevButtons[b];
        public static bool GetMouseButtonUp(int b) => !mouseButtons[b] && prevButtons[b];
        public static bool anyKey { get { if (keys.Count > 0) return true; foreach (var b in mouseButtons) if (b) return true; return false; } }
        public static bool anyKeyDown { get { foreach (var k in keys) if (!prevKeys.Contains(k)) return true; for (var i = 0; i < 3; i++) if (GetMouseButtonDown(i)) return true; return false; } }
        public static string inputString => typed;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool touchSupported => true;
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        /// <summary>
        /// A fixed downward vector here, where Unity reads the device accelerometer.
        /// </summary>
        public static Vector3 acceleration => new Vector3(0, 0, -1);

        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !prevKeys.Contains(k);
        public static bool GetKeyUp(KeyCode k) => !keys.Contains(k) && prevKeys.Contains(k);
        public static bool GetKey(string name) => System.Enum.TryParse<KeyCode>(name, true, out var k) && GetKey(k);
        public static bool GetKeyDown(string name) => System.Enum.TryParse<KeyCode>(name, true, out var k) && GetKeyDown(k);
        public static bool GetKeyUp(string name) => System.Enum.TryParse<KeyCode>(name, true, out var k) && GetKeyUp(k);
        /// <summary>
        /// An axis or button the host never set reads as false here, unlike Unity, which throws for
        /// a name not set up in the input manager.
        /// </summary>
        public static bool GetButton(string name) => axes.TryGetValue(name, out var v) && v != 0;
        /// <summary>
        /// True on every frame the button is held, unlike Unity, which is true only on the frame it
        /// is pressed.
        /// </summary>
        public static bool GetButtonDown(string name) => GetButton(name);
        /// <summary>
        /// Always false here, while Unity is true on the frame the button is released.
        /// </summary>
        public static bool GetButtonUp(string name) => false;
        public static float GetAxis(string name)
        {
            if (axes.TryGetValue(name, out var v)) return v;
            if (name == "Mouse X") return frameMouseDelta.x;
            if (name == "Mouse Y") return frameMouseDelta.y;
            return 0;
        }
        public static float GetAxisRaw(string name) => GetAxis(name);
        public static void ResetInputAxes() => axes.Clear();
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
