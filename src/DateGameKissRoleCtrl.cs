/*
 * Keeps a kiss-phase state for a pair of roles and fires the matching trigger on both roles'
 * Animators. AddKissRole must run before any state call, because it builds the _AnimatorList that
 * AnimTrigger walks. Each public state method checks the current state before acting. ChangeState
 * then records the previous state and notifies OnStateChange, and only after that is the trigger
 * set. EnableShowHeadThinkBubble starts or stops one timer coroutine per role.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;

public class DateGameKissRoleCtrl : GameView
{
    [SerializeField]
    private Canvas m_UICanvas;

    //私有字段
    private DateGameRolerState _CurrentState;
    private DateGameRolerState _LastState;
    public Action<DateGameRolerState> OnStateChange;

    private Camera _Camera;
    private CocoRoleEntity _MainRole;
    private CocoRoleEntity _LessRole;

    private List<Animator> _AnimatorList;
    private Coroutine _MainCoroutine;
    private Coroutine _LessCoroutine;

    private readonly string start_flirt = "flirt";
    private readonly string over_flirt  = "flirtend";
    private readonly string catch_flirt = "catch";
    private readonly string kiss        = "kiss";

    /// <summary>
    /// Bounds, in seconds, for the random wait in ShowMainBubble.
    /// </summary>
    private float tMinTime  = 5f;
    private float tMaxTime = 10f;

    protected override void Start()
    {
        base.Start();
    }


    /// <summary>
    /// 接吻阶段的角色状态 控制角色状态变化
    /// </summary>
    public DateGameRolerState State
    {
        get { return _CurrentState; }
    }

    /// <summary>
    /// 开始 Flirt
    /// </summary>
    public void StartFlirt()
    {
        // 只有Idle状态才能开始flirt
        if (_CurrentState == DateGameRolerState.Idle)
        {
            ChangeState(DateGameRolerState.Flirt);
            AnimTrigger(start_flirt);
        }
    }

    /// <summary>
    /// 结束 Flirt
    /// </summary>
    public void EndFlirt()
    {
        // 只有Flirt状态才能结束Flirt
        if (_CurrentState == DateGameRolerState.Flirt)
        {
            ChangeState(DateGameRolerState.Idle);
            AnimTrigger(over_flirt);
        }
    }

    /// <summary>
    /// Flirt没有靠近Kiss抓到对方
    /// </summary>
    public void CatchFlirt()
    {
        // Catch状态下不能再次被抓到
        if (_CurrentState != DateGameRolerState.Catch)
        {
            // Every state except Catch moves to Catch, Kiss included.
            ChangeState(DateGameRolerState.Catch);
            AnimTrigger(catch_flirt);
        }
    }

    /// <summary>
    /// 成功拉动后开始接吻动画
    /// </summary>
    public void StartKiss()
    {
        // There is no guard here. A repeat call still changes state and notifies listeners, while
        // AnimTrigger keeps the kiss clip from restarting.
        ChangeState(DateGameRolerState.Kiss);
        AnimTrigger(kiss);
    }

    //改变状态
    private void ChangeState(DateGameRolerState pState)
    {
        _LastState = _CurrentState;
        _CurrentState = pState;

        if (OnStateChange != null)
            OnStateChange.Invoke(_CurrentState);
    }

    //增加角色
    public void AddKissRole(CocoRoleEntity pMainRole, CocoRoleEntity pLessRole)
    {
        _MainRole = pMainRole;
        _LessRole = pLessRole;
        _AnimatorList = new List<Animator>();
        // GetComponentInChildren returns the first Animator on the role or its children. Index 0
        // is therefore the main role's Animator and index 1 the less role's.
        _AnimatorList.Add(_MainRole.GetComponentInChildren<Animator>());
        _AnimatorList.Add(_LessRole.GetComponentInChildren<Animator>());
    }

    /// <summary>
    /// 动画管理 播放动画，那些不应该响应的动画就把它拦截住
    /// </summary>
    private void AnimTrigger(string pTrigger)
    {
        // Only layer 0 is checked. Skipping SetTrigger on an Animator already in kiss_start or
        // kiss_cycle also keeps the kiss trigger from staying set and firing later.
        bool tTriggerIsKiss = pTrigger == kiss;
        _AnimatorList.ForEach(item =>
        {
            bool tAnimPlay = true;
            //如果接吻动画已经播放那么，展示接吻的动画就不应该被触发了
            if (tTriggerIsKiss)
            {
                if (item.GetCurrentAnimatorStateInfo(0).IsName("kiss_start"))
                {
                    tAnimPlay = false;
                }
                if (item.GetCurrentAnimatorStateInfo(0).IsName("kiss_cycle"))
                {
                    tAnimPlay = false;
                }
            }
            if (tAnimPlay)
                item.SetTrigger(pTrigger);
        });
    }

    private void EnableShowHeadThinkBubble(bool pEnable)
    {
        if (pEnable)
        {
            // The null checks keep at most one coroutine per role. Stopping clears the handles so
            // a later enable can start fresh ones.
            if (_MainCoroutine == null)
            {
                _MainCoroutine = StartCoroutine(ShowMainBubble());
            }
            if (_LessCoroutine == null)
            {
                _LessCoroutine = StartCoroutine(ShowLessBubble());
            }
        }
        else
        {
            if (_MainCoroutine != null)
            {
                StopCoroutine(_MainCoroutine);
                _MainCoroutine = null;
            }
            if (_LessCoroutine != null)
            {
                StopCoroutine(_LessCoroutine);
                _LessCoroutine = null;
            }
        }
    }

    //展示气泡
    private IEnumerator ShowMainBubble()
    {
        // Float Random.Range includes both ends, so the wait is 5 to 10 seconds. _MainCoroutine
        // keeps its handle after the wait ends, so another enable starts nothing until a disable
        // has run.
        float tTime = UnityEngine.Random.RandomRange(tMinTime, tMaxTime);
        yield return new WaitForSeconds(tTime);
    }

    private IEnumerator ShowLessBubble()
    {
        yield break;
    }
}
