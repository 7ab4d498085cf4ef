/*
 * Builds a pair of talking observers: the base creates the first role, then CratePropEntity builds
 * a second role from a random GameRoleDB for _PropRoleId, with random dress and body size and its
 * own copy of the PropAnimPath controller.
 */
using System;
using UnityEngine;
using Game;
using ZenmeNia;

public class DateGameObserverTalkBoyGirl : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    /// <summary>
    /// Never assigned in this class, so it holds GameRoleID's default value when passed to
    /// RandomRoleDB, Gender and IsGirl.
    /// </summary>
    private GameRoleID _PropRoleId;

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Mark;
        RoleName = "DateGameObserverTalkBoyGirl";
        RoleAnimPath = "Animator/npc_talk_boy_left_001";
        PropPath = string.Empty;
        PropAnimPath = "Animator/npc_talk_girl_right_001";
    }

    protected override void CreateRoleEntity()
    {
        base.CreateRoleEntity();
        CratePropEntity();
    }

    void CratePropEntity()
    {
        GameRoleDB propRoleDB = GameRoleDB.RandomRoleDB(_PropRoleId);
        // The _prop suffix separates the partner's name from RoleName.
        propRoleDB.roleName = RoleName + "_prop";
        // RoleUtils.Gender(_PropRoleId) and the inherited GymDress are passed to RandomDress for
        // the partner's outfit.
        propRoleDB.dressupData = DateGameObserverRandomDress.Instance.RandomDress(RoleUtils.Gender(_PropRoleId), GymDress);

        CocoRoleEntity roleEntity = GameCreateRoleTool.Instance.CreateRoleEntity(transform, propRoleDB, false);
        GameDressupData.ReplaceDoubleMaterials(roleEntity, propRoleDB.roleID);

        GameRoleDB.SetRoleBodySize(RoleUtils.IsGirl(_PropRoleId), roleEntity, GameRoleDB.RandomBodySize());

        Animator anim = roleEntity.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(PropAnimPath);
            // Without the asset the animator keeps its current controller but is still added to
            // AllAnimators.
            if (controller != null)
            {
                controller = UnityEngine.Object.Instantiate(controller);
                anim.runtimeAnimatorController = controller;
            }

            AllAnimators.Add(anim);
        }

        // role points at the partner only for DateGameDir.Left; in other states it stays the base
        // role.
        if (WatchPointDirState == DateGameDir.Left)
        {
            role = roleEntity;
        }
    }
}
