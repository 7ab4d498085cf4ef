/*
 * Juice-drinking woman observer. Unlike the coffee and read-book observers, it keeps the base role
 * and prop creation and only supplies the role id, name, animator and prop paths in InitInfos.
 * tip_offset is not set here.
 */
using ZenmeNia;
using UnityEngine;

/// <summary>
/// 咖啡厅中喝果汁的女生，观察对象
/// </summary>
public class DateGameObserverWomanJuice : DateGameObserverBase
{
    [Inject]
    public CocoRoleControl RoleCtrl { get; set; }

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
    /// Not assigned here, so both properties stay at Vector3.zero.
    /// </summary>
    protected override Vector3 roleLocalPosition { get; set; }

    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverWomanJuice";
        RoleAnimPath = "Animator/npc_woman_juice";
        PropPath = "npc_woman_juice";
        PropAnimPath = "Animator/npc_woman_juice_prop";
    }

    /// <summary>
    /// Only forwards to the base, so nothing extra happens after the prop is created.
    /// </summary>
    protected override void AfterCreateProp(Transform pTransform)
    {
        base.AfterCreateProp(pTransform);
    }
}
