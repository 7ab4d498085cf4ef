/*
 * Gives the base class a fixed role id, name and animator paths for a standing phone observer,
 * with a phone prop taken from a list each time InitInfos runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using ZenmeNia;
using TabTale;

public class DateGameObserverCallingMan : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }
    private List<string> _BoyPhone = new List<string>() { "npc_boy_phone_001", "npc_boy_phone_002" };
    private List<string> _GirlPhone = new List<string>() { "npc_girl_phone_001", "npc_girl_phone_002" };

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Mark;
        RoleName = "NightClubCallingMan";
        RoleAnimPath = "Animator/boy_playphone_stand_anim";
        // GetRandomItem takes one of the two _BoyPhone entries, so separate instances may carry
        // different phone models.
        PropPath = _BoyPhone.GetRandomItem();
        PropAnimPath = "Animator/boy_playphone_stand_prop_anim";
    }
}
