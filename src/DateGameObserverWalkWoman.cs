/*
 * Walking observer that crosses the view along local x at constant speed, switching between Idle,
 * Warning and Observe by elapsed lap time. InitInfos lets a subclass set role data and _BaseTime
 * through InitInfo. InitSceneData then turns the level's idle, warning and observer times into
 * phase boundaries, walk speed and start offset. Run moves the character every frame, raises the
 * side or head warning, fires the watch beam just before Observe, and restarts the lap once the
 * character leaves the view. The loop ends only when State becomes Catch.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;

/// <summary>
/// 野外女
/// </summary>
public class DateGameObserverWalkWoman : DateGameObserverBase
{
    /// <summary>
    /// 人物角色
    /// </summary>
    protected override Game.GameRoleID RoleId
    {
        get; set;
    }

    /// <summary>
    /// 人物名字
    /// </summary>
    protected override string RoleName
    {
        get; set;
    }

    /// <summary>
    /// 控制动画
    /// </summary>
    protected override string RoleAnimPath
    {
        get; set;
    }

    /// <summary>
    /// 道具路径
    /// </summary>
    protected override string PropPath
    {
        get; set;
    }

    /// <summary>
    /// 道具动画路径
    /// </summary>
    protected override string PropAnimPath
    {
        get; set;
    }

    [Inject]
    public RunObserberWatchBeamSingle RunWatchBeamSingle { get; set; }

    Camera MainCamera;
    float _LevelIdleTime;
    float _LevelUnwatchTime;
    float _LevelAllTime;
    /// <summary>
    /// Speed at which the walk animation plays at its natural rate: _WatchDis / _WatchBaseTime,
    /// which reduces to 5 / _BaseTime metres per second.
    /// </summary>
    float _InitSpeed;
    /// <summary>
    /// Actual walking speed, chosen so the character covers exactly _WatchDis during the observer
    /// time.
    /// </summary>
    float _CurSpeed;
    float _StartPos;
    float _FirstIdleTime;
    float _SecondIdleTime;
    float _ObserverBeforeTime;
    float _ObserverAfterTime;
    /// <summary>
    /// These flags limit each warning dispatch to once per lap; Idle() clears them.
    /// </summary>
    bool _LeftWarningIsShowing;
    bool _HeadWarningIsShowing;

    /// <summary>
    /// 观察点偏移量，默认是winDow视角，单位米
    /// </summary>
    float _BaseDis = 6f;
    /// <summary>
    /// 观察点运动时间，单位秒
    /// </summary>
    protected float _BaseTime = 7.5f;


    /// <summary>
    /// 观察点偏移量，单位米
    /// </summary>
    protected float _WatchDis = 1.6f;
    /// <summary>
    /// 观察点运动的检测时间，单位秒
    /// </summary>
    protected float _WatchBaseTime = 2.025f;

    /// <summary>
    /// 射线偏移
    /// </summary>
    protected Vector3 headBoneOffset = new Vector3(0.09f, 0.05f, 0);

    
    protected override Vector3 roleLocalPosition { get; set; }

    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        // InitInfo must run first, because InitSceneData reads the _BaseTime a subclass sets
        // there.
        InitInfo();
        InitSceneData();
    }

    protected virtual void InitInfo()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverCheersWoman";
        RoleAnimPath = "Animator/girl_walk_cheer_anim";
        PropPath = "date@brittany_walk";
        PropAnimPath = "Animator/girl_walk_cheer_prop_anim";
    }

    /// <summary>
    /// 初始化场景数据
    /// </summary>
    void InitSceneData()
    {
        // With the defaults (_BaseTime 7.5, _WatchDis 1.6) this gives 2.4 s, and the end offset is
        // 0.675 s. Example with idleTime_Max 6, warningTime 2 and observerTime 3: the first idle
        // is 4 - 0.675 = 3.325 s and the second idle is 6 - 3.325 - 0.675 = 2 s. Observe runs from
        // 5.325 s to 8.325 s, and the lap lasts 10.325 s.
        _WatchBaseTime = _BaseTime * _WatchDis / 5f;
        //最后的移出时间
        float tBaseFirstIdleTime = _BaseTime * 0.45f / 5f;

        //主相机
        MainCamera = Camera.main;

        //空闲时间
        _LevelIdleTime = Level.idleTime_Max;
        //“第一次空闲时间” = （“空闲时间” + “警告时间”）/2 -最后的移出时间
        _FirstIdleTime = (Level.idleTime_Max + Level.warningTime)/2f - tBaseFirstIdleTime;
        //“第二次空闲时间” = “空闲时间” -“第一次空闲时间” + -最后的移出时间
        _SecondIdleTime = Level.idleTime_Max - _FirstIdleTime + -tBaseFirstIdleTime;
        //观察计时（开始）
        _ObserverBeforeTime = _FirstIdleTime + Level.warningTime;
        //观察结束时间
        _ObserverAfterTime = _ObserverBeforeTime + Level.observerTime;
        //关卡时间（一圈结束）
        _LevelAllTime = _ObserverAfterTime + _SecondIdleTime;

        //初始化速度
        _InitSpeed = _WatchDis / _WatchBaseTime;

        //目标移动速度
        _CurSpeed = _WatchDis / Level.observerTime;
        //目标位置
        _StartPos = _CurSpeed * (_FirstIdleTime + Level.warningTime) + _WatchDis / 2f + 0.45f;
        // Continuing the example, the speed is 1.6 / 3 ≈ 0.533 m/s, and the start is -(0.533 ×
        // 5.325 + 0.8 + 0.45) ≈ -4.09. Observe therefore spans x from -1.25 to 0.35, exactly
        // _WatchDis wide.
        _StartPos = - _StartPos;


        //最低限度的观察时间设定到位（警告时间+空闲时间的和要小于观察时间的两倍）
        if ((Level.warningTime + Level.idleTime_Max) / Level.observerTime < 0.5f)
        {
            // Both checks only log an error; setup continues with the given values. This one fires
            // when warning plus idle time is under half the observer time.
            Debug.LogError("警告时间+空闲时间需要是观察时间的两倍以上，否则角色可能在屏幕内开始和结束");
        }
        if (Level.warningTime > Level.idleTime_Max)
        {
            Debug.LogError("警告时间不能大于空闲时间");
        }

        //警告提示偏移
        tip_offset = new Vector2(-0.1f, 0.38f);
    }

    /// <summary>
    /// Set on entering Warning and cleared once the beam is dispatched, which gives one beam per
    /// lap.
    /// </summary>
    bool CanShowBeam
    {
        get; set;
    }

    protected override IEnumerator Run()
    {
        yield return new WaitForSeconds(Level.startTime);
        SetAnimatorTrigger(IdleTrigger);

        float tMoveDisTime = 0;
        Vector3 tRolePosition = transform.localPosition;

        // With the defaults this is 0.533 / 0.667 = 0.8, so every animator plays at 80% to match
        // the slower walk.
        float tSpeed = _CurSpeed / _InitSpeed;
        AllAnimators.ForEach(item =>
        {
            item.speed = tSpeed;
        });

        // Moving the start back by _FirstIdleTime makes the first lap begin at the end of its idle
        // phase. Later laps restart at zero from _StartPos.
        float tMoveStartTime = Time.time - _FirstIdleTime;

        while (State != DateGameObserverState.Catch)
        {
            tMoveDisTime = Time.time - tMoveStartTime;
          
            tRolePosition.x = _StartPos + _CurSpeed * tMoveDisTime;
            transform.localPosition = tRolePosition;

            // In the Finish state the character keeps moving but no phase changes. OnFinish is
            // called every frame and guards itself.
            if (State != DateGameObserverState.Finish)
            {
                if (tMoveDisTime < _FirstIdleTime)
                {
                    if (State != DateGameObserverState.Idle)
                    {
                        StateChange(DateGameObserverState.Idle);
                    }
                    else
                    {
                        // In the last second of idle the warning depends on screen position.
                        // Beyond viewport x 1, the side warning is shown once. Otherwise the side
                        // warning is hidden and a head warning is attached to role at tip_offset.
                        if (_FirstIdleTime - tMoveDisTime < 1f)
                        {
                            //根据当前人物的位置来判断是否要显示提醒
                            var tViewPort = MainCamera.WorldToViewportPoint(transform.position);

                            if (tViewPort.x > 1 && !_LeftWarningIsShowing)
                            {
                                _LeftWarningIsShowing = true;
                                WarningLeftSingle.Dispatch(true);
                            }
                            else if (tViewPort.x < 1 && !_HeadWarningIsShowing)
                            {
                                _HeadWarningIsShowing = true;
                                WarningLeftSingle.Dispatch(false);
                                WarningSingle.Dispatch(role, WarningActType.add_warning, tip_offset);
                            }
                        }
                    }
                }
                else if (tMoveDisTime > _FirstIdleTime && tMoveDisTime < _ObserverBeforeTime)
                {
                    if (State != DateGameObserverState.Warning)
                    {
                        CanShowBeam = true;
                        StateChange(DateGameObserverState.Warning);
                    }
                    else
                    {
                        //警告阶段 -- 根据当前人物的位置来判断是否要显示提醒
                        var tViewPort = MainCamera.WorldToViewportPoint(transform.position);

                        if (tViewPort.x > 1 && !_LeftWarningIsShowing)
                        {
                            _LeftWarningIsShowing = true;
                            WarningLeftSingle.Dispatch(true);
                        }else if (tViewPort.x < 1 && !_HeadWarningIsShowing)
                        {
                            _HeadWarningIsShowing = true;
                            WarningLeftSingle.Dispatch(false);
                            WarningSingle.Dispatch(role, WarningActType.add_warning, tip_offset);
                        }
                        //提前0.1秒触发
                        if (CanShowBeam && _ObserverBeforeTime - tMoveDisTime < 0.1f)
                        {
                            // Fires once, about 0.1 s before Observe starts, passing the head
                            // transform, the watch duration and the ray offset.
                            CanShowBeam = false;
                            RunWatchBeamSingle.Dispatch(ObserverHead, Level.observerTime, headBoneOffset);
                        }
                    }
                }
                else if (tMoveDisTime > _ObserverBeforeTime && tMoveDisTime < _ObserverAfterTime)
                {
                    if (State != DateGameObserverState.Observe)
                    {
                        // Hides the side warning on entering Observe; Observe() then removes the
                        // head warning.
                        WarningLeftSingle.Dispatch(false);
                        StateChange(DateGameObserverState.Observe);
                    }
                }
                else if (tMoveDisTime > _ObserverAfterTime && tMoveDisTime < _LevelAllTime)
                {
                    if (State != DateGameObserverState.Idle)
                    {
                        StateChange(DateGameObserverState.Idle);
                    }
                }
                else if (tMoveDisTime > _LevelAllTime)
                {
                    // After the lap time the character keeps walking until its viewport x drops
                    // below -0.1. Lap time then resets to zero, which puts it back at _StartPos.
                    var tViewPort = MainCamera.WorldToViewportPoint(transform.position);
                    if (tViewPort.x < -0.1f)
                    {
                        tMoveStartTime = Time.time;
                    }
                }
            }
            else
            {
                OnFinish();
            }
            yield return new WaitForEndOfFrame();
        }
    }

    protected override void Idle()
    {
        // Clearing these lets the warning checks dispatch again.
        _LeftWarningIsShowing = false;
        _HeadWarningIsShowing = false;
    }

    protected override void Warning()
    {

    }

    protected override void Observe()
    {
        WarningSingle.Dispatch(role, WarningActType.delete_warning, tip_offset);
    }

    protected override void OnCatch()
    {
        base.OnCatch();
        //关闭TweenTransfrom
        LeanTween.cancel(gameObject);
    }

    bool _Finished;
    protected override void OnFinish()
    {
        // Run calls OnFinish every frame in the Finish state, so _Finished keeps the cleanup to a
        // single run.
        if (_Finished)
            return;
        _Finished = true;
        WarningLeftSingle.Dispatch(false);
        WarningSingle.Dispatch(role, WarningActType.delete_warning, tip_offset);
    }

}
