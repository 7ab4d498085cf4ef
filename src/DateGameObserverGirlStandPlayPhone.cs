/*
 * Configures a standing phone observer with a phone prop taken from _GirlPhone, and after base
 * role creation subscribes PlayPoseSound to the second-pose callback of the animator's
 * AnimatorAutoSwitchRolePose when that behaviour exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using ZenmeNia;
using TabTale;

public class DateGameObserverGirlStandPlayPhone : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    private List<string> _GirlPhone = new List<string>() { "park@brittany_phone_001", "park@brittany_phone_002" };

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Tallenor;
        RoleName = "DateGameObserverGirlStandPlayPhone";
        RoleAnimPath = "Animator/girl_playphone_stand_anim";
        // One of the two listed prop names, taken by GetRandomItem on each InitInfos call.
        PropPath = _GirlPhone.GetRandomItem();
        PropAnimPath = "Animator/girl_playphone_stand_prop_anim";
    }

    protected override void CreateRoleEntity()
    {
        base.CreateRoleEntity();
        AnimatorAutoSwitchRolePose switcher = role.Animation.animator.GetBehaviour<AnimatorAutoSwitchRolePose>();
        if (switcher != null)
        {
            switcher.OnPlayPose02 += PlayPoseSound;
        }
    }

    /// <summary>
    /// Runs when the pose cycle reaches index 1; its body is empty, so that pose triggers no extra
    /// effect here.
    /// </summary>
    void PlayPoseSound()
    {
    }
}
