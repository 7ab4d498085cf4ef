/*
 * Supplies the base class with a fixed role id, name, role animator and prop paths for a standing
 * cheering observer; creation itself is inherited.
 */
using UnityEngine;
using ZenmeNia;
using Game;

public class DateGameObserverCheersWoman : DateGameObserverBase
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
        RoleName = "DateGameObserverCheersWoman";
        RoleAnimPath = "Animator/girl_cheer_stand_anim";
        PropPath = "date@brittany_cheers";
        PropAnimPath = "Animator/girl_cheer_stand_prop_anim";
    }
}
