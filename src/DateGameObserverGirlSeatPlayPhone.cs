/*
 * Sets up a seated phone observer and defines AnimatorAutoSwitchRolePose, a state machine
 * behaviour that cycles a Blend parameter on every entry into its state. After the base creates
 * the role, CreateRoleEntity finds that behaviour on the role's animator and subscribes
 * PlayPoseSound to its second pose, so a camera sound plays whenever the cycle lands on index 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;
using ZenmeNia;
using TabTale;

public class DateGameObserverGirlSeatPlayPhone : DateGameObserverBase
{
    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }
    private List<string> _BoyPhone = new List<string>() { "npc_boy_phone_001", "npc_boy_phone_002" };
    private List<string> _GirlPhone = new List<string>() { "park@brittany_phone_001", "park@brittany_phone_002" };


    protected override void InitInfos()
    {
        RoleId = GameRoleID.Tallenor;
        RoleName = "DateGameObserverCheersWoman";
        RoleAnimPath = "Animator/girl_playphone_seat_anim";
        PropPath = _GirlPhone.GetRandomItem();
        PropAnimPath = "Animator/girl_playphone_seat_prop_anim";
    }

    protected override void CreateRoleEntity()
    {
        base.CreateRoleEntity();

        // GetBehaviour returns null when the controller holds no such behaviour, and then no sound
        // is hooked.
        AnimatorAutoSwitchRolePose switcher = role.Animation.animator.GetBehaviour<AnimatorAutoSwitchRolePose>();
        if (switcher != null)
        {
            switcher.OnPlayPose02 += PlayPoseSound;
        }
    }

    void PlayPoseSound()
    {
        CocoAudio.PlaySound("sound_effect/camera_flash_selfie-2.18", false);
    }
}

public class AnimatorAutoSwitchRolePose : StateMachineBehaviour
{
    private int tBlend = 0;
    public Action OnPlayPose01;
    public Action OnPlayPose02;

    //总共几个面部姿势
    public int PoseCount = 1;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        tBlend++;
        // Example with PoseCount 2: entries give 1, 0, 1, 0, firing pose 02 then 01 in turn; with
        // the default 1 every entry gives 0; results of 2 or more fire no callback, and PoseCount
        // 0 makes the modulo throw.
        int v = tBlend % PoseCount;
        animator.SetFloat("Blend", v);
        if (v == 0)
        {
            if (OnPlayPose01 != null)
            {
                OnPlayPose01();
            }
        }
        else if (v == 1)
        {
            if (OnPlayPose02 != null)
            {
                OnPlayPose02();
            }
        }
    }
}
