/*
 * Observer set up as a seated boy eating pizza. InitInfos supplies the role ID, name, role
 * controller path, pizza prop and prop controller path to DateGameObserverBase.
 */
using UnityEngine;

public class DateGameObserverBoyEat : DateGameObserverBase {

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

    /// <summary>
    /// roleLocalPosition and roleLocalAngle are not assigned in InitInfos, unlike the five values
    /// above.
    /// </summary>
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
        RoleName = "DateGameObserverBoyEat";
        RoleAnimPath = "Animator/npc_boy_pizza_seat_anim";
        PropPath = "pizza@boy_eat";
        PropAnimPath = "Animator/npc_boy_pizza_seat_prop_anim";
    }
}
