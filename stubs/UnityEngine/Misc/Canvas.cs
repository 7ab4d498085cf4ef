// Stand-in for Unity's UnityEngine.Canvas (stubs/UnityEngine): render mode, camera and sorting values; draws nothing.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;

        /// <summary>True when no Canvas is above this one.</summary>
        public bool isRootCanvas { get { for (var t = transform.parent; t != null; t = t.parent) if (t.GetComponent<Canvas>() != null) return false; return true; } }
        /// <summary>The topmost Canvas above this one, or this one.</summary>
        public Canvas rootCanvas { get { var root = this; for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) root = c; } return root; } }
    }
}
