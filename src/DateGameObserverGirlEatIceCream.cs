/*
 * Supplies the base class with a fixed role id, name, role animator and ice cream prop paths; all
 * creation steps are inherited unchanged.
 */
using UnityEngine;
using ZenmeNia;
using Game;

public class DateGameObserverGirlEatIceCream : DateGameObserverBase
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
        RoleName = "DateGameObserverGirlEatIceCream";
        RoleAnimPath = "Animator/npc_girl_eat_icecream";
        PropPath = "npc_icecream@girl_icecream";
        PropAnimPath = "Animator/npc_girl_eat_icecream_prop";
    }
}
