// Stand-in for LeanTween: tweens of position, scale, rotation, colour and values, stepped each frame of the engine stand-in by a hidden driver.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call makes an LTDescr and starts it; a hidden object "~LeanTween" (made on first use, kept across
/// scenes) steps every tween in its Update by the frame's time. A tween on an object that is destroyed is
/// dropped; cancel drops tweens without calling their OnComplete.
/// </summary>
public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int lastId;
    static LeanTweenDriver driver;

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Add(LTDescr.Kind.Move, gameObject, time, to); }
    /// <summary>Along a Bezier path (see LTDescr) in world space.</summary>
    public static LTDescr move(GameObject gameObject, Vector3[] path, float time) { return Add(LTDescr.Kind.MovePath, gameObject, time, Vector4.zero).Path(path); }
    /// <summary>To wherever the transform is, followed as it moves.</summary>
    public static LTDescr move(GameObject gameObject, Transform to, float time) { var d = Add(LTDescr.Kind.MoveToTransform, gameObject, time, to.position); d.toTransform = to; return d; }
    public static LTDescr moveLocal(GameObject gameObject, Vector3[] path, float time) { return Add(LTDescr.Kind.MoveLocalPath, gameObject, time, Vector4.zero).Path(path); }
    public static LTDescr moveY(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.MoveY, gameObject, time, new Vector4(to, 0, 0, 0)); }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Add(LTDescr.Kind.MoveLocal, gameObject, time, to); }
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.MoveLocalX, gameObject, time, new Vector4(to, 0, 0, 0)); }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.MoveLocalY, gameObject, time, new Vector4(to, 0, 0, 0)); }
    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.MoveLocalZ, gameObject, time, new Vector4(to, 0, 0, 0)); }
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(LTDescr.Kind.Scale, gameObject, time, to); }
    /// <summary>To world euler angles.</summary>
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return Add(LTDescr.Kind.Rotate, gameObject, time, to); }
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return Add(LTDescr.Kind.RotateLocal, gameObject, time, to); }
    public static LTDescr rotateY(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.RotateY, gameObject, time, new Vector4(to, 0, 0, 0)); }
    public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.RotateZ, gameObject, time, new Vector4(to, 0, 0, 0)); }
    /// <summary>The alpha of the object's UI graphic, else its sprite renderer, else its renderer's material.</summary>
    public static LTDescr alpha(GameObject gameObject, float to, float time) { return Add(LTDescr.Kind.Alpha, gameObject, time, new Vector4(to, 0, 0, 0)); }
    /// <summary>The alpha of the UI graphic on the RectTransform's object.</summary>
    public static LTDescr alpha(RectTransform rectTransform, float to, float time) { return Add(LTDescr.Kind.CanvasAlpha, rectTransform.gameObject, time, new Vector4(to, 0, 0, 0)); }
    public static LTDescr color(GameObject gameObject, Color to, float time) { return Add(LTDescr.Kind.Color, gameObject, time, new Vector4(to.r, to.g, to.b, to.a)); }
    /// <summary>The colour of the UI graphic on the RectTransform's object.</summary>
    public static LTDescr color(RectTransform rectTransform, Color to, float time) { return Add(LTDescr.Kind.CanvasColor, rectTransform.gameObject, time, new Vector4(to.r, to.g, to.b, to.a)); }

    /// <summary>A value from -> to, handed to setOnUpdate each frame.</summary>
    public static LTDescr value(float from, float to, float time) { return Value(null, false, time, new Vector4(from, 0, 0, 0), new Vector4(to, 0, 0, 0)); }
    public static LTDescr value(GameObject gameObject, float from, float to, float time) { return Value(gameObject, (object)gameObject != null, time, new Vector4(from, 0, 0, 0), new Vector4(to, 0, 0, 0)); }
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) { return value(gameObject, from, to, time).setOnUpdate(callOnUpdate); }
    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        return Value(gameObject, (object)gameObject != null, time, new Vector4(from.r, from.g, from.b, from.a), new Vector4(to.r, to.g, to.b, to.a)).setOnUpdateColor(callOnUpdate);
    }
    public static LTDescr value(GameObject gameObject, Vector2 from, Vector2 to, float time) { return Value(gameObject, (object)gameObject != null, time, new Vector4(from.x, from.y, 0, 0), new Vector4(to.x, to.y, 0, 0)); }

    /// <summary>Calls callback after delayTime.</summary>
    public static LTDescr delayedCall(float delayTime, Action callback) { return Add(LTDescr.Kind.Delay, null, delayTime, Vector4.zero, false).setOnComplete(callback); }

    public static bool isTweening(GameObject gameObject)
    {
        foreach (var t in tweens) if (t.hasTarget && t.target == gameObject) return true;
        return false;
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (var t in tweens) if (t.hasTarget && t.target == gameObject) t.removed = true;
        tweens.RemoveAll(t => t.removed);
    }

    public static void cancel(int id)
    {
        foreach (var t in tweens) if (t.id == id) t.removed = true;
        tweens.RemoveAll(t => t.removed);
    }

    public static void cancelAll()
    {
        foreach (var t in tweens) t.removed = true;
        tweens.Clear();
    }

    static LTDescr Value(GameObject gameObject, bool hasTarget, float time, Vector4 from, Vector4 to)
    {
        var d = Add(LTDescr.Kind.Value, gameObject, time, to, hasTarget);
        d.from = from;
        d.fromGiven = true;
        return d;
    }

    static LTDescr Add(LTDescr.Kind kind, GameObject gameObject, float time, Vector4 to, bool hasTarget = true)
    {
        if (hasTarget && gameObject == null) throw new ArgumentNullException(nameof(gameObject), "LeanTween: no object to tween");
        if (driver == null)
        {
            var go = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<LeanTweenDriver>();
        }
        var d = new LTDescr(++lastId, kind, gameObject, hasTarget, time) { to = to };
        tweens.Add(d);
        return d;
    }

    /// <summary>One frame for every tween (the driver's Update).</summary>
    internal static void Step()
    {
        foreach (var t in tweens.ToArray())
        {
            if (t.removed) continue;
            // In this stub, an exception from a tween's step or its callbacks is caught, logged
            // with Debug.LogException and drops only that tween, and the other tweens still step
            // this frame; LeanTween does not catch it in its update.
            try
            {
                if ((t.hasTarget && t.target == null) || !t.Step()) t.removed = true;
            }
            catch (Exception e)
            {
                t.removed = true;
                Debug.LogException(e);
            }
        }
        tweens.RemoveAll(t => t.removed);
    }

    internal static Color GetColor(GameObject gameObject, bool uiOnly)
    {
        var graphic = gameObject.GetComponent<UnityEngine.UI.Graphic>();
        if (graphic != null || uiOnly) return graphic != null ? graphic.color : Color.white;
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        if (sprite != null) return sprite.color;
        var renderer = gameObject.GetComponent<Renderer>();
        return renderer != null ? renderer.material.color : Color.white;
    }

    internal static void SetColor(GameObject gameObject, bool uiOnly, Color c)
    {
        var graphic = gameObject.GetComponent<UnityEngine.UI.Graphic>();
        if (graphic != null) { graphic.color = c; return; }
        if (uiOnly) return;
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        if (sprite != null) { sprite.color = c; return; }
        var renderer = gameObject.GetComponent<Renderer>();
        if (renderer != null) renderer.material.color = c;
    }
}
