// Stand-in for Unity's UnityEngine.RectTransformUtility (stubs/UnityEngine): screen/rectangle conversions computed from the RectTransform and camera.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>The ray from a screen point: through the camera, or straight into the screen for an overlay canvas (no camera).</summary>
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null) return cam.ScreenPointToRay(screenPos);
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }

        /// <summary>Where the screen point's ray meets the rectangle's plane, in world space; false when it does not meet it in front.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            var ray = ScreenPointToRay(cam, screenPoint);
            Vector3 n = rect.rotation * Vector3.back;
            float vdot = Vector3.Dot(ray.direction, n);
            if (Mathf.Approximately(vdot, 0f)) return false;
            float enter = Vector3.Dot(rect.position - ray.origin, n) / vdot;
            if (enter <= 0f) return false;
            worldPoint = ray.GetPoint(enter);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local) && rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            return cam.WorldToScreenPoint(worldPoint);
        }
    }
}
