/*
 * Walking observer with a crutch that reuses the walk timing with an 11 second base time. It
 * creates its role through the injected CocoRoleControl instead of the base creation. CreateProp
 * then adds an npc_principal model driven by the role animator, adds it to AllAnimators, hides the
 * created role and takes the head bone from that model.
 */
using ZenmeNia;
using UnityEngine;

/// <summary>
/// 野外女
/// </summary>
public class DateGameObserverWalkCrutch : DateGameObserverWalkWoman
{
    [Inject]
    public CocoRoleControl RoleControl { get; set; }

    protected override void InitInfo()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverWalkCrutch";
        RoleAnimPath = "Animator/npc_crutch_walk_anim";
        PropPath = "crutch@principal_walk";
        PropAnimPath = "Animator/npc_crutch_walk_prop_anim";
        _BaseTime = 11;
    }

    protected override void CreateRoleEntity()
    {
        role = RoleControl.CreateTempRole("Coco", RoleName, transform);
    }

    protected override void CreateProp()
    {
        base.CreateProp();
        string tAnimPath = "npc_principal";
        Animator tAnim = CocoLoad.InstantiateOrCreate<Animator>(tAnimPath, transform);
        RuntimeAnimatorController tController = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);

        tAnim.runtimeAnimatorController = tController;
        AllAnimators.Add(tAnim);

        // Once the created role is hidden, the added model is what shows on screen and what
        // supplies the head bone.
        role.gameObject.SetActive(false);
        SetRoleHeadBone(tAnim.transform);
    }
}
