/*
 * Builds a sleeping observer whose visible body is the loaded woman model: CreateRoleEntity makes
 * a temporary role, and CreateProp loads the model, drives it with the role animator controller,
 * registers it in AllAnimators, hides the temporary role and uses the model as head bone.
 */
using UnityEngine;
using Game;
using ZenmeNia;

public class DateGameObserverGirlSleep : DateGameObserverBase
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
        RoleName = "DateGameObserverGirlSleep";
        RoleAnimPath = "Animator/npc_girl_sleep_seat_anim";
        // Lower tip offset than the 0.45 used by the standing observers built the same way.
        tip_offset = new Vector2(0f, 0.1f);
    }

    protected override void CreateRoleEntity()
    {
        role = RoleCtrl.CreateTempRole("Coco", RoleName, transform, false);
    }

    protected override void CreateProp()
    {
        base.CreateProp();
        string path = "npc_woman";
        Animator anim = CocoLoad.InstantiateOrCreate<Animator>(path, transform, CocoLoad.TransStayOption.Non);
        RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);
        anim.runtimeAnimatorController = controller;

        AllAnimators.Add(anim);
        // Dereferences role, so CreateRoleEntity must run first; the temporary role stays inactive
        // but is not destroyed.
        role.gameObject.SetActive(false);
        SetRoleHeadBone(anim.transform);
    }
}
