// Host side of Unity's input module (stubs/UnityEngine): the start and the tests deliver a press, release, click, drag or scroll to a GameObject.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// One touch pointer, routed as Unity's input module routes it: the target is the given GameObject (no raycast);
    /// each event goes to the first object from the target up its parents that handles it.
    /// </summary>
    public static class EventHost
    {
        /// <summary>The object under the pressed pointer (null when no pointer is down); EventSystem.IsPointerOverGameObject reads it.</summary>
        public static GameObject Over { get; set; }
        /// <summary>The pointer of the last or current press.</summary>
        public static PointerEventData Pointer { get; private set; }
        public static bool IsPressed { get; private set; }

        /// <summary>Where go is on the screen: its position through its canvas's camera (none for an overlay canvas), or Camera.main for a scene object.</summary>
        public static Vector2 ScreenPoint(GameObject go) { return RectTransformUtility.WorldToScreenPoint(CameraFor(go), go.transform.position); }

        static Camera CameraFor(GameObject go)
        {
            var canvas = go.GetComponentInParent<Canvas>();
            if (canvas == null) return Camera.main;
            canvas = canvas.rootCanvas;
            return canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
        }

        public static PointerEventData Click(GameObject go) { return Click(go, ScreenPoint(go)); }

        /// <summary>Press and release on go: pointer down, up and click (a Button's onClick runs from its click).</summary>
        public static PointerEventData Click(GameObject go, Vector2 position)
        {
            PointerDown(go, position);
            return PointerUp(go, position);
        }

        public static PointerEventData PointerDown(GameObject go) { return PointerDown(go, ScreenPoint(go)); }

        public static PointerEventData PointerDown(GameObject go, Vector2 position)
        {
            if (IsPressed) PointerUp(null, position);
            var es = EventSystem.current;
            var p = new PointerEventData(es) { pointerId = 0, position = position, pressPosition = position, button = PointerEventData.InputButton.Left };
            if (Pointer != null) { p.lastPress = Pointer.lastPress; p.clickCount = Pointer.clickCount; p.clickTime = Pointer.clickTime; }
            Pointer = p; IsPressed = true; Over = go;
            var cam = go != null ? CameraFor(go) : null;
            p.pressEventCamera = p.enterEventCamera = cam;
            p.pointerCurrentRaycast = p.pointerPressRaycast = new RaycastResult { gameObject = go, screenPosition = position, worldPosition = go != null ? go.transform.position : Vector3.zero };
            Hover(go);
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null, p);
            p.eligibleForClick = true;
            var press = ExecuteEvents.ExecuteHierarchy(go, p, ExecuteEvents.pointerDownHandler);
            if (press == null) press = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            float now = Time.unscaledTime;
            if (press != null && press == p.lastPress && now - p.clickTime < 0.3f) p.clickCount++; else p.clickCount = 1;
            p.clickTime = now;
            p.pointerPress = press; p.rawPointerPress = go;
            p.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (p.pointerDrag != null) ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.initializePotentialDrag);
            return p;
        }

        /// <summary>Moves the pressed pointer: begins the drag once past the event system's drag threshold, then drags.</summary>
        public static PointerEventData Move(Vector2 position)
        {
            var p = Pointer;
            if (p == null || !IsPressed) return p;
            p.delta = position - p.position;
            p.position = position;
            if (p.pointerDrag == null) return p;
            float threshold = EventSystem.current.pixelDragThreshold;
            if (!p.dragging && (!p.useDragThreshold || (position - p.pressPosition).sqrMagnitude >= threshold * threshold))
            {
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.beginDragHandler);
                p.dragging = true;
            }
            if (p.dragging)
            {
                if (p.pointerPress != p.pointerDrag)
                {
                    ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
                    p.eligibleForClick = false; p.pointerPress = null; p.rawPointerPress = null;
                }
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.dragHandler);
            }
            return p;
        }

        /// <summary>Releases the pointer with over under it (null: nothing): pointer up, click when over leads to the pressed object, drop on over after a drag, end drag.</summary>
        public static PointerEventData PointerUp(GameObject over, Vector2 position)
        {
            var p = Pointer;
            if (p == null || !IsPressed) return p;
            if (position != p.position) { p.delta = position - p.position; p.position = position; }
            p.pointerCurrentRaycast = new RaycastResult { gameObject = over, screenPosition = position, worldPosition = over != null ? over.transform.position : Vector3.zero };
            ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (p.pointerPress != null && p.pointerPress == clickHandler && p.eligibleForClick)
                ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerClickHandler);
            else if (p.pointerDrag != null && p.dragging)
                ExecuteEvents.ExecuteHierarchy(over, p, ExecuteEvents.dropHandler);
            p.eligibleForClick = false;
            p.lastPress = p.pointerPress;
            p.pointerPress = null; p.rawPointerPress = null;
            if (p.pointerDrag != null && p.dragging) ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.endDragHandler);
            p.dragging = false; p.pointerDrag = null;
            Hover(null);
            IsPressed = false; Over = null;
            return p;
        }

        /// <summary>Press on go at from, move in steps to to, release over releaseOver (null: off any object, so no click).</summary>
        public static PointerEventData Drag(GameObject go, Vector2 from, Vector2 to, int steps = 5, GameObject releaseOver = null)
        {
            PointerDown(go, from);
            if (steps < 1) steps = 1;
            for (int i = 1; i <= steps; i++) Move(Vector2.Lerp(from, to, (float)i / steps));
            return PointerUp(releaseOver, to);
        }

        /// <summary>A scroll wheel or two-finger scroll of delta over go.</summary>
        public static PointerEventData Scroll(GameObject go, Vector2 delta)
        {
            var p = new PointerEventData(EventSystem.current) { pointerId = 0, position = go != null ? ScreenPoint(go) : Vector2.zero, scrollDelta = delta };
            ExecuteEvents.ExecuteHierarchy(go, p, ExecuteEvents.scrollHandler);
            return p;
        }

        // Exit for the old target's chain where it is not shared with the new one, enter for the new one's.
        static void Hover(GameObject go)
        {
            var p = Pointer;
            var old = p.pointerEnter;
            if (old == go) return;
            for (var t = old != null ? old.transform : null; t != null; t = t.parent)
                if (go == null || !go.transform.IsChildOf(t)) ExecuteEvents.Execute(t.gameObject, p, ExecuteEvents.pointerExitHandler);
            p.pointerEnter = go;
            for (var t = go != null ? go.transform : null; t != null; t = t.parent)
                if (old == null || !old.transform.IsChildOf(t)) ExecuteEvents.Execute(t.gameObject, p, ExecuteEvents.pointerEnterHandler);
        }
    }
}
