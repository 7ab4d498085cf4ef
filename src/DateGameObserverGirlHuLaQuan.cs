/*
 * Supplies the base class with a fixed role id, name, role animator and prop paths for
 * DateGameObserverGirlHuLaQuan; all creation steps are inherited.
 */
using UnityEngine;
using Game;
using ZenmeNia;

public class DateGameObserverGirlHuLaQuan : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    /// <summary>
    /// roleLocalPosition and roleLocalAngle are not assigned in this class, so they stay at
    /// whatever the base leaves.
    /// </summary>
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Tallenor;
        RoleName = "DateGameObserverGirlHuLaQuan";
        RoleAnimPath = "Animator/npc_girl_hulaquan_anim";
        PropPath = "npc_girl_hulaquan";
        PropAnimPath = "Animator/npc_girl_hulaquan_prop_anim";
    }
}
