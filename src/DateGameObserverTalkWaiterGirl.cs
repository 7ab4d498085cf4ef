/*
 * Female hall waiter observer. InitInfos supplies the role id, name, right-side girl talk animator
 * and the waiter prop with its animator. Everything else is inherited from DateGameObserverBase,
 * and the overridden properties are plain storage filled by InitInfos.
 */
using UnityEngine;
/// <summary>
/// 大厅服务员1 --女
/// </summary>
public class DateGameObserverTalkWaiterGirl : DateGameObserverBase
{
    /// <summary>
    /// 人物角色
    /// </summary>
    protected override Game.GameRoleID RoleId
    {
        get; set;
    }

    /// <summary>
    /// 人物名字
    /// </summary>
    protected override string RoleName
    {
        get; set;
    }

    /// <summary>
    /// 控制动画
    /// </summary>
    protected override string RoleAnimPath
    {
        get; set;
    }

    /// <summary>
    /// 道具路径
    /// </summary>
    protected override string PropPath
    {
        get; set;
    }

    /// <summary>
    /// 道具动画路径
    /// </summary>
    protected override string PropAnimPath
    {
        get; set;
    }

    /// <summary>
    /// roleLocalPosition and roleLocalAngle are not assigned here, so they stay at Vector3.zero.
    /// </summary>
    protected override Vector3 roleLocalPosition { get; set; }

    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverTalkWaiterGirl";
        RoleAnimPath = "Animator/npc_talk_girl_right_001";
        PropPath = "npc_waiter";
        PropAnimPath = "Animator/npc_waiter";
    }
}
