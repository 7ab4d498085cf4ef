/*
 * Implements the observer state machine that concrete observers build on. Start calls Init, and
 * StartShow launches the subclass's Run coroutine. Catch, Finish, ChangeWarning and ChangeIdle all
 * route through StateChange. StateChange ignores a request for the current state; otherwise it
 * stores the new state, calls the matching abstract hook and any Idle or Warning callback, and
 * finally notifies onStateChangel.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class AbstractDateGameObserver : TabTale.GameView
{
    public DateGameObserverLevel Level { get; set; }

    public DateGameObserverState State { get; private set; }

    public Vector3 cameraPos { get; set; }
    public bool Pause { get; set; }

    private Coroutine _Run;

    public Action<DateGameObserverState> onStateChangel;
    public Action OnWarning;
    public Action OnIdle;

    protected override void Start()
    {
        Init();
    }

    protected virtual void Init()
    {
    }

    public void StartShow()
    {
        // Each call starts a fresh Run coroutine and overwrites the handle kept in _Run.
        _Run = StartCoroutine(Run());
    }

    protected abstract IEnumerator Run();

    public void Catch()
    {
        StateChange(DateGameObserverState.Catch);
    }

    public void Finish()
    {
        StateChange(DateGameObserverState.Finish);
    }

    public void ChangeWarning()
    {
        StateChange(DateGameObserverState.Warning);
    }

    public void ChangeIdle()
    {
        StateChange(DateGameObserverState.Idle);
    }

    protected void StateChange(DateGameObserverState pState)
    {
        // Repeating the current state does nothing, so hooks and listeners fire only on a real
        // transition; a second Catch after the first is ignored.
        if (State == pState)
        {
            return;
        }
        State = pState;

        // For Idle, the OnIdle callback runs before the Idle hook, but for Warning the hook runs
        // before OnWarning. The other states raise only their hook.
        switch (pState)
        {
            case DateGameObserverState.Idle:
                 if (OnIdle != null)
                {
                    OnIdle();
                }
                Idle();
                break;
            case DateGameObserverState.Warning:
                Warning();
                if (OnWarning != null)
                {
                    OnWarning();
                }
                break;
            case DateGameObserverState.PrepObserve:
                PrepObserve();
                break;
            case DateGameObserverState.Observe:
                Observe();
                break;
            case DateGameObserverState.Catch:
                OnCatch();
                break;
            case DateGameObserverState.Finish:
                OnFinish();
                break;
            default:
                break;
        }
        // Raised after the hook for every accepted transition, including states with no case
        // above.
        if (onStateChangel != null)
        {
            onStateChangel(pState);
        }
    }

    protected abstract void Idle();

    protected abstract void Warning();

    protected abstract void PrepObserve();

    protected abstract void Observe();

    protected abstract void OnCatch();

    protected abstract void OnFinish();
}
