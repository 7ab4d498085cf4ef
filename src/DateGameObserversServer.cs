/*
 * Creates scene observers from mission data, keeps them in one list, and decides when the player
 * is caught. Each observer's state change reaches OnObserverStateChange, which recomputes whether
 * any observer is observing. UpdateRoleState records the role state. Both paths call
 * CheckCatchKiss. When someone watches, the role is flirting and isGodTime is off, it schedules a
 * call 0.1 seconds later. That call plays the catch animation on every observer and raises
 * onCatch.
 */
using System.Collections.Generic;
using System;
using TabTale;

public class DateGameObserversServer : GameView
{
    /// <summary>
    /// Static, so setting it suppresses catches for every instance.
    /// </summary>
    public static bool isGodTime = false;
    public System.Action onCatch;


    bool _IsWatching;
    DateGameRolerState _RolerState;
    List<AbstractDateGameObserver> _DateGameObserverList = new List<AbstractDateGameObserver>();

    public DateGameObserverBase CreateObserver(DateGameMissionObserverData pData, UnityEngine.Transform pParent)
    {
        UnityEngine.GameObject go = new UnityEngine.GameObject(pData.ObserverData.observerType.ToString());
        go.transform.SetParent(pParent);
        go.transform.localPosition = pData.watchPoint.localPosition;
        go.transform.localEulerAngles = pData.watchPoint.localAngle;
        var observer = pData.ObserverData.AddObserverBase(go);
        observer.Level = pData.observerLevel;
        // Mirrored when the watch point faces a different direction than the type's configured
        // one; matching directions give false.
        observer.mirror = pData.watchPoint.DirState != pData.ObserverData.observerInfo.DirState;
        observer.WatchPointDirState = pData.watchPoint.DirState;
        observer.ObserverDirState = pData.ObserverData.observerInfo.DirState;
        observer.cameraPos = pData.watchPoint.cameraPos;
        AddObserver(observer);
        return observer;
    }

    public List<AbstractDateGameObserver> GetObservers()
    {
        return _DateGameObserverList;
    }

    void AddObserver(AbstractDateGameObserver pObserverBase)
    {
        pObserverBase.onStateChangel += OnObserverStateChange;
        _DateGameObserverList.Add(pObserverBase);
    }

    void OnObserverStateChange(DateGameObserverState pState)
    {
        // Catch and Finish changes leave _IsWatching unchanged and start no check.
        if (pState == DateGameObserverState.Catch) return;
        if (pState == DateGameObserverState.Finish) return;
        _IsWatching = _DateGameObserverList.Find(item => item.State == DateGameObserverState.Observe) != null;
        CheckCatchKiss();
    }

    public void StartShow()
    {
        _DateGameObserverList.ForEach(item => item.StartShow());
    }

    public void SceneFinish()
    {
        _DateGameObserverList.ForEach(item => item.Finish());
    }

    public void UpdateRoleState(DateGameRolerState pState)
    {
        _RolerState = pState;
        CheckCatchKiss();
    }

    public void CheckCatchKiss()
    {
        if (_IsWatching && _RolerState == DateGameRolerState.Flirt && !isGodTime)
            LeanTween.delayedCall(0.1f, CatchKiss);
    }

    private void CatchKiss()
    {
        PlayCatchAnim();
        if (onCatch != null)
            onCatch();
    }

    public void PlayCatchAnim()
    {
        _DateGameObserverList.ForEach(item => item.Catch());
    }
}
