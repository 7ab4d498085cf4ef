// Stand-in for Unity's UnityEngine.Canvas (stubs/UnityEngine): render mode, camera and sorting values; a root screen-space canvas fits its RectTransform to the screen each frame; draws nothing.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public class Canvas : Behaviour, ITicking
    {
        RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        Camera m_Camera;
        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; Fit(); } }
        public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; Fit(); } }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;

        void ITicking.Tick(float deltaTime) { Fit(); }

        /// <summary>As Unity drives a root canvas: screen-sized, centred on the screen (overlay, or camera mode without a camera) or planeDistance in front of its camera, filling the view.</summary>
        internal void Fit()
        {
            var rt = transform as RectTransform;
            if (rt == null || m_RenderMode == RenderMode.WorldSpace || !isRootCanvas) return;
            float w = Screen.width, h = Screen.height, k = scaleFactor > 0f ? scaleFactor : 1f;
            rt.anchorMin = rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(w / k, h / k);
            var cam = m_Camera;
            if (m_RenderMode == RenderMode.ScreenSpaceOverlay || cam == null)
            {
                rt.rotation = Quaternion.identity;
                rt.localScale = new Vector3(k, k, k);
                rt.position = new Vector3(w * 0.5f, h * 0.5f, 0f);
                return;
            }
            float viewH = cam.orthographic ? 2f * cam.orthographicSize : 2f * planeDistance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float s = h > 0f ? viewH / h * k : k;
            rt.rotation = cam.transform.rotation;
            rt.localScale = new Vector3(s, s, s);
            rt.position = cam.transform.position + cam.transform.forward * planeDistance;
        }
        public float referencePixelsPerUnit { get; set; } = 100f;

        /// <summary>True when no Canvas is above this one.</summary>
        public bool isRootCanvas { get { for (var t = transform.parent; t != null; t = t.parent) if (t.GetComponent<Canvas>() != null) return false; return true; } }
        /// <summary>The topmost Canvas above this one, or this one.</summary>
        public Canvas rootCanvas { get { var root = this; for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) root = c; } return root; } }
    }
}
