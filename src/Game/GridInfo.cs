using UnityEngine;

namespace Framework.Base
{
    /// <summary>The layout of a grid of buttons: cell size, spacing and padding (set on a GridLayoutGroup).</summary>
    public class GridInfo
    {
        public Vector2 cellSize;
        public Vector2 spacing;
        public RectOffset padding;
    }
}
