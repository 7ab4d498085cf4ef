/*
 * Builds a talking pair: the base creates the first role, for which InitInfos supplies the bag
 * prop paths, and CratePropEntity adds a second role of id _LessRoleId with random DB, dress and
 * body size, driven by its own copy of the _LessRoleAnim controller. role ends up referring to
 * that second role.
 */
using System;
using UnityEngine;
using ZenmeNia;
using Game;

public class DateGameObserverTalkGirlBagBoy : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    private GameRoleID _LessRoleId = GameRoleID.Mark;
    /// <summary>
    /// Controller for the second role, kept apart from PropAnimPath, which InitInfos uses for the
    /// bag prop.
    /// </summary>
    private string _LessRoleAnim = "Animator/npc_talk_boy_right_001";

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Tallenor;
        RoleName = "DateGameObserverTalkGirlBoy";
        RoleAnimPath = "Animator/npc_talk_girl_left_001";
        PropPath = "npc_girl_bag";
        PropAnimPath = "Animator/npc_talk_girl_left_001_prop";
    }

    protected override void CreateRoleEntity()
    {
        base.CreateRoleEntity();
        CratePropEntity();
    }

    void CratePropEntity()
    {
        GameRoleDB propRoleDB = GameRoleDB.RandomRoleDB(_LessRoleId);
        propRoleDB.roleName = RoleName + "_prop";
        propRoleDB.dressupData = DateGameObserverRandomDress.Instance.RandomDress(RoleUtils.Gender(_LessRoleId), GymDress);

        CocoRoleEntity roleEntity = GameCreateRoleTool.Instance.CreateRoleEntity(transform, propRoleDB, false);
        GameDressupData.ReplaceDoubleMaterials(roleEntity, propRoleDB.roleID);

        GameRoleDB.SetRoleBodySize(RoleUtils.IsGirl(_LessRoleId), roleEntity, GameRoleDB.RandomBodySize());

        Animator anim = roleEntity.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(_LessRoleAnim);
            // A missing asset leaves the animator's controller unchanged, but the animator is
            // still added.
            if (controller != null)
            {
                controller = UnityEngine.Object.Instantiate(controller);
                anim.runtimeAnimatorController = controller;
            }

            AllAnimators.Add(anim);
        }

        // Replaces the base-created role in role, so later uses of role act on the second figure.
        role = roleEntity;
    }
}
