/*
 * Builds an observer whose visible body is a separately loaded model rather than the role made by
 * the role controller. CreateRoleEntity makes a temporary role under this transform, then
 * CreateProp loads the muscle model, gives it the role animator controller, registers it, hides
 * the temporary role and makes the model the head bone.
 */
using UnityEngine;
using Game;
using ZenmeNia;

//在Observer下创建角色
public class DateGameObserverBoyStrong : DateGameObserverBase
{
    [Inject]
    public CocoRoleControl RoleCtrl { get; set; }

    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Tallenor;
        RoleName = "DateGameObserverBoyStrong";
        RoleAnimPath = "Animator/npc_boy_strong_anim";
        tip_offset = new Vector2(0f, 0.45f);
    }

    protected override void CreateRoleEntity()
    {
        role = RoleCtrl.CreateTempRole("Coco", RoleName, transform, false);
    }

    protected override void CreateProp()
    {
        base.CreateProp();
        string path = "gym_boy_muscle";
        Animator anim = CocoLoad.InstantiateOrCreate<Animator>(path, transform, CocoLoad.TransStayOption.Non);
        RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);
        anim.runtimeAnimatorController = controller;

        AllAnimators.Add(anim);
        // Dereferences role, so CreateRoleEntity must already have run; the temporary role stays
        // in the scene but inactive.
        role.gameObject.SetActive(false);
        SetRoleHeadBone(anim.transform);
    }
}
