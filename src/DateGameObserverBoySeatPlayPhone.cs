/*
 * Observer set up as a seated boy using a phone. Its prop prefab comes from GetRandomItem over the
 * two boy phone names, and the rest of InitInfos sets fixed role and animator paths for
 * DateGameObserverBase.
 */
using UnityEngine;
using System.Collections.Generic;
using TabTale;

public class DateGameObserverBoySeatPlayPhone : DateGameObserverBase {

    /// <summary>
    /// Candidate prop prefab names; InitInfos sets PropPath from _BoyPhone through GetRandomItem.
    /// </summary>
    private List<string> _BoyPhone = new List<string>() { "npc_boy_phone_001", "npc_boy_phone_002" };
    private List<string> _GirlPhone = new List<string>() { "npc_girl_phone_001", "npc_girl_phone_002" };

    protected override Game.GameRoleID RoleId
    {
        get;
        set;
    }

    protected override string RoleName
    {
        get;
        set;
    }

    protected override string RoleAnimPath
    {
        get;
        set;
    }

    protected override string PropPath
    {
        get;
        set;
    }

    protected override string PropAnimPath
    {
        get;
        set;
    }

    protected override Vector3 roleLocalPosition
    {
        get;
        set;
    }

    protected override Vector3 roleLocalAngle
    {
        get;
        set;
    }

    protected override void InitInfos()
    {
        RoleId = Game.GameRoleID.Mark;
        RoleName = "OBserverSeatPlayPhoneBoy";
        RoleAnimPath = "Animator/npc_boy_playphone_seat_anim";
        PropPath = _BoyPhone.GetRandomItem();
        PropAnimPath = "Animator/npc_boy_playphone_seat_prop_anim";
    }
}
