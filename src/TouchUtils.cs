using UnityEngine.EventSystems;

/// <summary>Touch helpers.</summary>
public static class TouchUtils
{
    /// <summary>True while the pointer is over a UI object (the scene below should not take the touch).</summary>
    public static bool IsTouchingUGUI()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }
}
