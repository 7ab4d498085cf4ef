/*
 * Builds an observer character and an optional prop, then plays the observing cycle. Init first
 * gets the ids and paths from the subclass, then creates the role and prop and gathers their
 * Animators into AllAnimators, and finally mirrors them if requested. Run loops Warning,
 * PrepObserve, Observe and Idle using the timings in Level, until Catch or Finish makes isEnd
 * true. Each hook fires a trigger on every gathered Animator and dispatches WarningSingle bubble
 * actions. On unregister the copied controllers, the animators and the role are destroyed.
 */
using ZenmeNia;
using Game;
using System;
using System.Collections;
using System.Collections.Generic;
using TabTale;
using UnityEngine;

public abstract class DateGameObserverBase : AbstractDateGameObserver
{
    [Inject]
    public WarningSingle WarningSingle { get; set; }
    [Inject]
    public WarningLeftSingle WarningLeftSingle { get; set; }
    [Inject]
    public ObserberWatchBeamSingle WatchBeamSingle { get; set; }

    protected abstract Game.GameRoleID RoleId { get; set; }
    protected abstract string RoleName { get; set; }
    protected abstract string RoleAnimPath { get; set; }
    protected abstract string PropPath { get; set; }
    protected abstract string PropAnimPath { get; set; }

    protected abstract Vector3 roleLocalPosition { get; set; }
    protected abstract Vector3 roleLocalAngle { get; set; }

    protected abstract void InitInfos();

    protected readonly string IdleTrigger = "idle";
    protected readonly string MoveTrigger = "move";
    protected readonly string WarningTrigger = "warning";
    protected readonly string ObserveTrigger = "observe";
    protected readonly string CatchTrigger = "catch";
    /// <summary>
    /// Offset passed with every WarningSingle dispatch in the hooks below.
    /// </summary>
    protected Vector2 tip_offset = new Vector2(0, 0.4f);
    public bool mirror { get; set; }
    public DateGameDir WatchPointDirState { get; set; }
    public DateGameDir ObserverDirState { get; set; }
    public Transform ObserverHead { get; set; }
    public bool GymDress { get; set; }

    protected override void OnRegister()
    {
        base.OnRegister();
    }

    protected override void OnUnRegister()
    {
        CleanAnim();
        if (role != null)
        {
            GameObject.Destroy(role);
            role = null;
        }
        base.OnUnRegister();
    }

    /// <summary>
    /// Order matters here. AllAnimators must exist before role and prop creation add to it, and
    /// InitInfos must supply ids and paths before they are read. Mirror comes last so it sees every
    /// animator.
    /// </summary>
    protected override void Init()
    {
        base.Init();

        AllAnimators = new List<Animator>();
        InitInfos();
        CreateRoleEntity();
        SetRoleInfos();
        CreateProp();

        AfterRoleCreate();
        Mirror();
        ChangeRole();
    }

    protected void SetRoleHeadBone(Transform pRoot)
    {
        // AfterRoleCreate falls back to the role body's head bone only when this lookup leaves
        // ObserverHead null.
        ObserverHead = pRoot.FindNode("Bip001 Head", true);
    }

    void Mirror()
    {
        // Mirror runs once, from Init, so mirror must be set before Start to have any effect.
        if (mirror == false)
        {
            return;
        }

        // A negative X scale flips the model horizontally.
        Vector3 scale = new Vector3(-1, 1, 1);

        if (role != null)
        {
            role.transform.localScale = scale;
        }
        foreach (var anim in AllAnimators)
        {
            if (anim == null)
            {
                continue;
            }
            var parent = anim.transform.parent;
            // An animator sitting directly under this observer is moved into a new wrapper object
            // named after it, and the wrapper is flipped, so the observer's own transform keeps
            // its scale. Any other animator flips its existing parent.
            if (parent != transform)
            {
                parent.transform.localScale = scale;
            }
            else
            {
                var newParent = CocoLoad.InstantiateOrCreate(new GameObject(anim.transform.name), transform, CocoLoad.TransStayOption.Non);
                anim.transform.SetParent(newParent.transform);
                newParent.transform.localScale = scale;
            }
        }

    }
    protected void ChangeRole()
    {
    }

    protected override IEnumerator Run()
    {
        // Level is read right away, so it must be assigned before StartShow.
        yield return new WaitForSeconds(Level.startTime);
        while (!isEnd)
        {
#region Idle
            // Pause is polled every 0.1 s before each transition. It delays the next state but
            // does not stretch a wait already running.
            while (Pause)
            {
                yield return new WaitForSeconds(0.1f);
            }
            StateChange(DateGameObserverState.Warning);
            // Warning lasts warningTime minus 0.3 s, and PrepObserve's 0.3 s wait makes up the
            // rest. With the default 3, warning to Observe is 2.7 + 0.3 = 3 s.
            yield return new WaitForSeconds(Level.warningTime - 0.3f);
            // Checked after every wait, so a Catch or Finish that arrives mid-wait ends the loop
            // before a later StateChange can overwrite it.
            if (isEnd)
            {
                break;
            }

#region Observe
            while (Pause)
            {
                yield return new WaitForSeconds(0.1f);
            }
            StateChange(DateGameObserverState.PrepObserve);
            yield return new WaitForSeconds(0.3f);
            if (isEnd)
            {
                break;
            }
            while (Pause)
            {
                yield return new WaitForSeconds(0.1f);
            }
            StateChange(DateGameObserverState.Observe);
            // The beam starts at the head bone, slightly raised, and lasts exactly as long as the
            // observe wait.
            WatchBeamSingle.Dispatch(ObserverHead, Level.observerTime, new Vector3(0, 0.05f, 0));
            yield return new WaitForSeconds(Level.observerTime);
            if (isEnd)
            {
                break;
            }
#endregion

            while (Pause)
            {
                yield return new WaitForSeconds(0.1f);
            }
            StateChange(DateGameObserverState.Idle);
            // The float overload of Random.Range includes both ends, so the defaults give 10 to 15
            // s of idle.
            float tTime = UnityEngine.Random.Range(Level.idleTime_Min, Level.idleTime_Max);
            yield return new WaitForSeconds(tTime);
            if (isEnd)
            {
                break;
            }

#endregion
        }
    }

    protected bool isEnd
    {
        get
        {
            // Catch and Finish are the terminal states for Run.
            return State == DateGameObserverState.Catch || State == DateGameObserverState.Finish;
        }
    }

    protected override void Idle()
    {
        SetAnimatorTrigger(IdleTrigger);
        // Idle removes the think popup. The warning added by the Warning hook is removed by
        // PrepObserve, OnCatch or OnFinish.
        WarningSingle.Dispatch(role, WarningActType.delete_thinkpopup, tip_offset);
    }

    protected override void Warning()
    {
        WarningSingle.Dispatch(role, WarningActType.add_warning, tip_offset);
    }

    protected override void PrepObserve()
    {
        SetAnimatorTrigger(ObserveTrigger);
        WarningSingle.Dispatch(role, WarningActType.delete_warning, tip_offset);
    }

    protected override void Observe()
    {
    }

    protected override void OnCatch()
    {
        SetAnimatorTrigger(CatchTrigger);
        WarningSingle.Dispatch(role, WarningActType.delete_warning, tip_offset);
    }

    protected override void OnFinish()
    {
        WarningSingle.Dispatch(role, WarningActType.delete_warning, tip_offset);
    }

    #region role
    public CocoRoleEntity ObserverRole
    {
        get { return role; }
    }

    protected CocoRoleEntity role { get; set; }

    protected virtual void CreateRoleEntity()
    {
        // Starts from a random role record for RoleId, overrides its name and dress, and then
        // applies a random body size. GetRoleDress reads GymDress, so GymDress must be set before
        // Init.
        GameRoleDB roleDB = GameRoleDB.RandomRoleDB(RoleId);
        roleDB.roleName = RoleName;
        roleDB.dressupData = GetRoleDress();
        role = GameCreateRoleTool.Instance.CreateRoleEntity(transform, roleDB, false);
        GameDressupData.ReplaceDoubleMaterials(role, roleDB.roleID);
        GameRoleDB.SetRoleBodySize(RoleUtils.IsGirl(RoleId), role, GameRoleDB.RandomBodySize());

        SetRoleAnimation();
    }

    protected virtual void AfterRoleCreate()
    {
        if (ObserverHead == null)
        {
            // Requires role to exist, which CreateRoleEntity ensures earlier in Init.
            ObserverHead = role.Body.GetBone(CocoRoleBoneID.Head);
        }
    }

    protected virtual List<string> GetRoleDress()
    {
        return UnitySingleton<DateGameObserverRandomDress>.Instance.RandomDress(RoleUtils.Gender(RoleId), GymDress);
    }

    protected void SetRoleAnimation()
    {
        Animator anim = role.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            RuntimeAnimatorController animController = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);
            if (animController != null)
            {
                // Each observer gets its own copy of the controller, which CleanAnim later
                // destroys. The animator joins AllAnimators only when the controller loads.
                animController = Instantiate(animController);
                anim.runtimeAnimatorController = animController;
                AllAnimators.Add(anim);
            }
        }
    }

    void SetRoleInfos()
    {
    }

    #endregion role

    #region prop
    protected List<Animator> AllAnimators { get; set; }

    virtual protected void CreateProp()
    {
        if (string.IsNullOrEmpty(PropPath))
        {
            return;
        }

        // The prop is parented under this observer, beside the role.
        GameObject prop = CocoLoad.Instantiate(PropPath, transform, CocoLoad.TransStayOption.Non);

        Animator anim = prop.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            RuntimeAnimatorController animController = Resources.Load<RuntimeAnimatorController>(PropAnimPath);
            anim.runtimeAnimatorController = Instantiate(animController);
            AllAnimators.Add(anim);
        }
    }

    virtual protected void AfterCreateProp(Transform pTransform)
    {
    }

    protected void SetAnimatorTrigger(string pTrigger)
    {
        // Skips destroyed animators and those without a controller.
        AllAnimators.ForEach(item =>
        {
            if (item != null && item.runtimeAnimatorController != null)
            {
                item.SetTrigger(pTrigger);
            }
        });
    }

    void CleanAnim()
    {
        // Called from OnUnRegister before the role is destroyed. It destroys each controller copy
        // and Animator component, then empties the list.
        int count = AllAnimators.Count;
        for (int i = 0; i < count; i++)
        {
            if (AllAnimators[i] != null)
            {
                if (AllAnimators[i].runtimeAnimatorController != null)
                {
                    GameObject.Destroy(AllAnimators[i].runtimeAnimatorController);
                    AllAnimators[i].runtimeAnimatorController = null;
                }
                GameObject.Destroy(AllAnimators[i]);
                AllAnimators[i] = null;
            }
        }
        AllAnimators.Clear();
    }
    #endregion prop
}
