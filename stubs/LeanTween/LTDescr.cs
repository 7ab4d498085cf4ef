// Stand-in for LeanTween's LTDescr: one tween (what it changes, from and to, time, ease, loops, callbacks), stepped by LeanTween.
using System;
using UnityEngine;

public class LTDescr
{
    internal enum Kind { Move, MoveY, MoveLocal, MovePath, MoveLocalPath, MoveToTransform, MoveLocalX, MoveLocalY, MoveLocalZ, Scale, Rotate, RotateLocal, RotateY, RotateZ, Alpha, CanvasAlpha, Color, CanvasColor, Value, Delay }
    enum Loop { Once, Clamp, PingPong }

    internal readonly Kind kind;
    internal readonly GameObject target;
    internal readonly bool hasTarget;
    internal Vector4 from, to;
    internal bool fromGiven;
    internal Vector3[] path;
    internal Transform toTransform;
    internal bool removed;
    readonly float time;
    float delay, passed;
    bool started, paused, ignoreTimeScale;
    LeanTweenType ease = LeanTweenType.linear;
    Loop loop = Loop.Once;
    int loopCount;
    bool backwards;
    Action onComplete;
    Action<float> onUpdateFloat;
    Action<float, object> onUpdateFloatObject;
    Action<Vector2> onUpdateVector2;
    Action<Color> onUpdateColor;

    /// <summary>Unique among all tweens made; LeanTween.cancel(id) stops this one.</summary>
    public int id { get; private set; }

    internal LTDescr(int id, Kind kind, GameObject target, bool hasTarget, float time)
    {
        this.id = id;
        this.kind = kind;
        this.target = target;
        this.hasTarget = hasTarget;
        this.time = time;
    }

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setEaseLinear() { return setEase(LeanTweenType.linear); }
    public LTDescr setEaseInBack() { return setEase(LeanTweenType.easeInBack); }
    public LTDescr setEaseOutBack() { return setEase(LeanTweenType.easeOutBack); }
    public LTDescr setEaseOutQuad() { return setEase(LeanTweenType.easeOutQuad); }
    public LTDescr setEaseInOutSine() { return setEase(LeanTweenType.easeInOutSine); }
    public LTDescr setDelay(float delayTime) { delay = delayTime; return this; }
    public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }
    public LTDescr setOnComplete(Action callback) { onComplete = callback; return this; }
    public LTDescr setOnUpdate(Action<float> callback) { onUpdateFloat = callback; return this; }
    public LTDescr setOnUpdate(Action<float, object> callback) { onUpdateFloatObject = callback; return this; }
    public LTDescr setOnUpdateVector2(Action<Vector2> callback) { onUpdateVector2 = callback; return this; }
    internal LTDescr setOnUpdateColor(Action<Color> callback) { onUpdateColor = callback; return this; }
    internal LTDescr Path(Vector3[] points)
    {
        if (points == null || points.Length < 4) throw new ArgumentException("LeanTween: a path needs 4 points (start, control, control, end) or more");
        path = (Vector3[])points.Clone();
        return this;
    }

    /// <summary>Back and forth; endless unless a loop count is (or was) given.</summary>
    public LTDescr setLoopPingPong()
    {
        loop = Loop.PingPong;
        if (loopCount == 0) loopCount = -1;
        return this;
    }

    /// <summary>Runs this many passes (a ping-pong pass is one way); a repeat without ping-pong restarts from the start.</summary>
    public LTDescr setRepeat(int repeat)
    {
        loopCount = repeat;
        if (loop == Loop.Once && (repeat > 1 || repeat < 0)) loop = Loop.Clamp;
        return this;
    }

    public LTDescr setLoopCount(int count) { return setRepeat(count); }

    public LTDescr pause() { paused = true; return this; }
    public LTDescr resume() { paused = false; return this; }

    /// <summary>One frame: waits out the delay, then moves on by the frame's time; returns false when finished.</summary>
    internal bool Step()
    {
        if (paused) return true;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (delay > 0)
        {
            delay -= dt;
            if (delay > 0) return true;
            dt = -delay;
            delay = 0;
        }
        if (!started)
        {
            started = true;
            Begin();
        }
        passed += dt;
        float ratio = time > 0 ? Mathf.Clamp01(passed / time) : 1f;
        Apply(Ease(ease, backwards ? 1f - ratio : ratio));
        if (ratio < 1f) return true;
        if (loop == Loop.Once || loopCount == 1)
        {
            onComplete?.Invoke();
            return false;
        }
        if (loopCount > 0) loopCount--;
        if (loop == Loop.PingPong) backwards = !backwards;
        passed = 0;
        return true;
    }

    void Begin()
    {
        if (fromGiven || !hasTarget) return;
        var tr = target.transform;
        switch (kind)
        {
            case Kind.Move: case Kind.MoveY: case Kind.MoveToTransform: from = tr.position; break;
            case Kind.MoveLocal: case Kind.MoveLocalX: case Kind.MoveLocalY: case Kind.MoveLocalZ: from = tr.localPosition; break;
            case Kind.Scale: from = tr.localScale; break;
            case Kind.Rotate: case Kind.RotateY: case Kind.RotateZ: from = tr.eulerAngles; break;
            case Kind.RotateLocal: from = tr.localEulerAngles; break;
            case Kind.Alpha: case Kind.CanvasAlpha: case Kind.Color: case Kind.CanvasColor:
                Color c = LeanTween.GetColor(target, kind == Kind.CanvasAlpha || kind == Kind.CanvasColor);
                from = new Vector4(c.r, c.g, c.b, c.a);
                break;
        }
        // Only the tweened component changes; the others stay as they are.
        if (kind == Kind.MoveY || kind == Kind.MoveLocalY || kind == Kind.RotateY) to = new Vector4(from.x, to.x, from.z, 0);
        else if (kind == Kind.MoveLocalX) to = new Vector4(to.x, from.y, from.z, 0);
        else if (kind == Kind.MoveLocalZ || kind == Kind.RotateZ) to = new Vector4(from.x, from.y, to.x, 0);
        else if (kind == Kind.Alpha || kind == Kind.CanvasAlpha) to = new Vector4(from.x, from.y, from.z, to.x);
        // Rotations take the short way round.
        if (kind == Kind.Rotate || kind == Kind.RotateLocal || kind == Kind.RotateY || kind == Kind.RotateZ)
            to = new Vector4(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z), 0);
    }

    void Apply(float e)
    {
        if (kind == Kind.MoveToTransform && toTransform != null) to = toTransform.position;
        var v = new Vector4(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e, from.w + (to.w - from.w) * e);
        var p = new Vector3(v.x, v.y, v.z);
        var tr = hasTarget && target != null ? target.transform : null;
        switch (kind)
        {
            case Kind.Move: case Kind.MoveY: case Kind.MoveToTransform: tr.position = p; break;
            case Kind.MovePath: tr.position = PathPoint(e); break;
            case Kind.MoveLocalPath: tr.localPosition = PathPoint(e); break;
            case Kind.MoveLocal: case Kind.MoveLocalX: case Kind.MoveLocalY: case Kind.MoveLocalZ: tr.localPosition = p; break;
            case Kind.Scale: tr.localScale = p; break;
            case Kind.Rotate: case Kind.RotateY: case Kind.RotateZ: tr.eulerAngles = p; break;
            case Kind.RotateLocal: tr.localEulerAngles = p; break;
            case Kind.Alpha: case Kind.CanvasAlpha: case Kind.Color: case Kind.CanvasColor:
                LeanTween.SetColor(target, kind == Kind.CanvasAlpha || kind == Kind.CanvasColor, new Color(v.x, v.y, v.z, v.w));
                break;
        }
        onUpdateFloat?.Invoke(v.x);
        onUpdateFloatObject?.Invoke(v.x, null);
        onUpdateVector2?.Invoke(new Vector2(v.x, v.y));
        onUpdateColor?.Invoke(new Color(v.x, v.y, v.z, v.w));
    }

    /// <summary>
    /// The path is cubic Bezier segments in LeanTween's order: start, end's control, start's control, end
    /// (then control, control, end for each further segment); each segment takes an equal share of the time.
    /// </summary>
    Vector3 PathPoint(float e)
    {
        int segments = Mathf.Max(1, (path.Length - 1) / 3);
        float f = Mathf.Clamp(e * segments, 0, segments);
        int i = Mathf.Min((int)f, segments - 1);
        float t = f - i, u = 1 - t;
        Vector3 a = path[3 * i], endControl = path[3 * i + 1], startControl = path[3 * i + 2], b = path[3 * i + 3];
        return a * (u * u * u) + startControl * (3 * u * u * t) + endControl * (3 * u * t * t) + b * (t * t * t);
    }

    /// <summary>
    /// Any ease type not listed here, such as easeInQuad, easeInOutBack, punch or spring, falls to
    /// the default and moves linearly in this stub, unlike LeanTween, which eases each type by its
    /// own curve.
    /// </summary>
    static float Ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
            case LeanTweenType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
            case LeanTweenType.easeOutQuad: return 1 - (1 - t) * (1 - t);
            case LeanTweenType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
            case LeanTweenType.easeInOutQuart: return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (1 - t) * (1 - t) * (1 - t) * (1 - t);
            case LeanTweenType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
            case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
            case LeanTweenType.easeInOutSine: return (1 - Mathf.Cos(Mathf.PI * t)) / 2;
            case LeanTweenType.easeOutElastic:
                if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                return Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * 2 * Mathf.PI / 3) + 1;
            default: return t;
        }
    }
}
