/*
 * Observer set up as a seated boy reading a book, with the book prop chosen through GetRandomItem
 * from two prefab names. After the base creates the role, AfterRoleCreate adds a park tablecloth
 * under this transform.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;

public class DateGameObserverBoySeatReadBook : DateGameObserverBase
{
    private List<string> _BookPrefabs = new List<string>() { "npc_book_001", "npc_book_002" };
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
        RoleName = "OBserverSeatReadBookBoy";
        RoleAnimPath = "Animator/boy_readbook_seat_anim";
        PropPath = _BookPrefabs.GetRandomItem();
        PropAnimPath = "Animator/boy_readbook_seat_prop_anim";
    }

    protected override void AfterRoleCreate()
    {
        base.AfterRoleCreate();

        var obj = CocoLoad.Instantiate("park_tablecloth", transform, CocoLoad.TransStayOption.Non);
        // The cloth sits in this observer's local space, 0.3 units along -X and 0.2 along -Z of
        // its origin. The -90 degree X rotation is also relative to the observer.
        obj.transform.localPosition = new Vector3(-0.3f, 0, -0.2f);
        obj.transform.localEulerAngles = new Vector3(-90, 0, 0);
    }
}
