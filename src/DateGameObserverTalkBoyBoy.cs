/*
 * Builds a pair of talking observers: the base creates the first role from InitInfos, then
 * CratePropEntity builds a second role from a random GameRoleDB for _PropRoleId with random dress
 * and body size, gives it its own copy of the PropAnimPath controller, and leaves role pointing at
 * this partner.
 */
using System;
using UnityEngine;
using ZenmeNia;
using Game;

public class DateGameObserverTalkBoyBoy : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    private GameRoleID _PropRoleId = GameRoleID.Mark;

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Mark;
        RoleName = "DateGameObserverTalkBoyBoy";
        RoleAnimPath = "Animator/npc_talk_boy_left_001";
        PropPath = string.Empty;
        PropAnimPath = "Animator/npc_talk_boy_right_001";
    }

    protected override void CreateRoleEntity()
    {
        base.CreateRoleEntity();
        CratePropEntity();
    }

    void CratePropEntity()
    {
        GameRoleDB propRoleDB = GameRoleDB.RandomRoleDB(_PropRoleId);
        // The _prop suffix keeps the partner's name distinct from the first role's RoleName.
        propRoleDB.roleName = RoleName + "_prop";
        propRoleDB.dressupData = DateGameObserverRandomDress.Instance.RandomDress(RoleUtils.Gender(_PropRoleId), GymDress);

        CocoRoleEntity roleEntity = GameCreateRoleTool.Instance.CreateRoleEntity(transform, propRoleDB, false);
        GameDressupData.ReplaceDoubleMaterials(roleEntity, propRoleDB.roleID);

        GameRoleDB.SetRoleBodySize(RoleUtils.IsGirl(_PropRoleId), roleEntity, GameRoleDB.RandomBodySize());

        Animator anim = roleEntity.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(PropAnimPath);
            // If the asset is missing the animator keeps its existing controller, yet it is still
            // added to AllAnimators.
            if (controller != null)
            {
                controller = UnityEngine.Object.Instantiate(controller);
                anim.runtimeAnimatorController = controller;
            }

            AllAnimators.Add(anim);
        }
        // After this, role refers to the partner; the base-created entity is no longer held by
        // role.
        role = roleEntity;
    }
}
