/*
 * Fat gym boy observer whose visible figure is a separately created gym_boy_fat object, not the
 * role entity. CreateRoleEntity builds a temporary role through the injected CocoRoleControl.
 * CreateProp then spawns the animated figure, registers its animator and head bone, and hides that
 * role.
 */
using UnityEngine;
using ZenmeNia;

public class DateGameObserverBoyFat : DateGameObserverBase
{
    [Inject]
    public CocoRoleControl RoleCtrl { get; set; }

    protected override Game.GameRoleID RoleId
    {
        get;
        set;
    }

    protected override string RoleName
    {
        get;
        set;
    }

    protected override string RoleAnimPath
    {
        get;
        set;
    }

    protected override string PropPath
    {
        get;
        set;
    }

    protected override string PropAnimPath
    {
        get;
        set;
    }

    protected override Vector3 roleLocalPosition
    {
        get;
        set;
    }

    protected override Vector3 roleLocalAngle
    {
        get;
        set;
    }

    protected override void InitInfos()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "gym_boy_fat";
        RoleAnimPath = "Animator/npc_boy_fat_anim";
        PropPath = "npc_boy_fat_prop";
        PropAnimPath = "Animator/npc_boy_fat_prop_anim";

 

        tip_offset = new Vector2(0, 0.45f);


    }

    protected override void CreateRoleEntity()
    {
        
        // role must be set here, because CreateProp later deactivates role.gameObject.
        role = RoleCtrl.CreateTempRole("Coco", RoleName, transform);

    }

    protected override void CreateProp()
    {
        base.CreateProp();
        var roleObj = "gym_boy_fat";
        // The new instance gets the controller loaded from RoleAnimPath and is added to
        // AllAnimators. SetRoleHeadBone then receives this instance's transform, not the hidden
        // role's.
        Animator roleAnimator = CocoLoad.InstantiateOrCreate<Animator>(roleObj, transform,CocoLoad.TransStayOption.Non);
        RuntimeAnimatorController animController = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);
        roleAnimator.runtimeAnimatorController = animController;
        AllAnimators.Add(roleAnimator);


        role.gameObject.SetActive(false);

        SetRoleHeadBone(roleAnimator.transform);
    }
}
