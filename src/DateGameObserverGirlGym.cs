/*
 * Gives the base class fixed role and prop paths for a standing gym observer and overrides
 * GetRoleDress with a fixed outfit.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using ZenmeNia;

public class DateGameObserverGirlGym : DateGameObserverBase
{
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
        RoleName = "DateGameObserverGirlGym";
        RoleAnimPath = "Animator/npc_girl_gym_stand_anim";
        PropPath = "npc_poms@girl_gym";
        PropAnimPath = "Animator/npc_girl_gym_stand_prop_anim";
    }

    /// <summary>
    /// Returns the same five dress item names on every call, each time in a new list, so a caller
    /// changing the list does not alter later results.
    /// </summary>
    protected override List<string> GetRoleDress()
    {
        return new List<string>() { "girl_bottom_025", "girl_hat_025", "girl_shoes_025", "girl_top_025", "girl_hair_004" };
    }
}
