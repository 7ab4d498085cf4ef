/*
 * Observer set up as a boy standing at a cabinet with a door prop. InitInfos fills the role and
 * animation settings that DateGameObserverBase declares abstract, and also hides the scene's story
 * door.
 */
using UnityEngine;

public class DateGameObserverBoyCabinet : DateGameObserverBase
{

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
        RoleName = "DateGameObserverBoyCabinet";
        RoleAnimPath = "Animator/npc_boy_cabinet_stand_anim";
        PropPath = "door@boy_cabinet";
        PropAnimPath = "Animator/npc_boy_cabinet_stand_prop_anim";

        // FindObjectOfType returns the first active instance or null, so with no story door
        // control in the scene the hide step is skipped.
        var storyDoorControl = GameObject.FindObjectOfType<DateGameStoryDoorControl>();
        if (storyDoorControl != null)
        {
            storyDoorControl.HideDoor();
        }
    }
}
