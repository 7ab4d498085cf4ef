/*
 * Supplies the base class with a fixed role id, name, seated role animator and popcorn prop paths;
 * all creation steps are inherited unchanged.
 */
using UnityEngine;
using ZenmeNia;
using Game;

public class DateGameObserverGirlPopcorn : DateGameObserverBase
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
        RoleName = "DateGameObserverGirlPopcorn";
        RoleAnimPath = "Animator/npc_girl_popcorn_seat_anim";
        PropPath = "popcorn@girl_popcorn";
        PropAnimPath = "Animator/npc_girl_popcorn_seat_prop_anim";
    }
}
