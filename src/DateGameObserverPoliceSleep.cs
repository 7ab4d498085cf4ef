/*
 * Builds a sleeping police observer that replaces the inherited prop creation: CreateRoleEntity
 * makes a temporary role, and CreateProp hides it and loads the police model as the visible body,
 * giving that model's animator a per-instance copy of the sleep controller.
 */
using System;
using UnityEngine;
using ZenmeNia;
using Game;

public class DateGameObserverPoliceSleep : DateGameObserverBase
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
        RoleName = "DateGameObserverPoliceSleep";
        RoleAnimPath = "Animator/npc_police_sleep";
        PropPath = "npc_police";
        PropAnimPath = "Animator/npc_police_sleep";
        tip_offset = new Vector2(0f, 0.2f);
    }

    protected override void CreateRoleEntity()
    {
        role = RoleCtrl.CreateTempRole("Coco", RoleName, transform, false);
    }

    protected override void CreateProp()
    {
        // Hidden before the path check, so the temporary role stays hidden even when no prop is
        // created.
        role.gameObject.SetActive(false);
        if (string.IsNullOrEmpty(PropPath))
        {
            return;
        }

        GameObject bone = CocoLoad.Instantiate(PropPath, transform, CocoLoad.TransStayOption.Non);
        Animator anim = bone.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(PropAnimPath);
            // Instantiate gives each observer its own controller copy; a missing asset would reach
            // Instantiate as null and throw.
            anim.runtimeAnimatorController = UnityEngine.Object.Instantiate(controller);
            AllAnimators.Add(anim);
        }
        // Set even when no child Animator was found.
        SetRoleHeadBone(bone.transform);
    }
}
