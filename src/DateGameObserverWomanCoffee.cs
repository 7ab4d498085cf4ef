/*
 * Seated coffee-drinking woman observer. InitInfos sets the role id, name, animator and prop paths
 * and the warning offset. CreateRoleEntity builds the role through the injected CocoRoleControl
 * instead of the base creation. CreateProp runs the base prop creation, then loads an
 * npc_principal model, gives it the role's animator controller and adds it to AllAnimators. It
 * also hides the created role and takes the head bone from that model.
 */
using ZenmeNia;
using UnityEngine;

/// <summary>
/// 咖啡厅中喝咖啡的女生，观察对象
/// </summary>
public class DateGameObserverWomanCoffee : DateGameObserverBase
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

    protected override Vector3 roleLocalPosition { get; set; }

    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverWomanCoffee";
        RoleAnimPath = "Animator/npc_woman_seat_coffee";
        PropPath = "npc_woman_coffee";
        PropAnimPath = "Animator/npc_woman_seat_coffee_prop";

        // Offset passed along with role when a warning is dispatched for this observer.
        tip_offset = new Vector2(0, 0.17f);
    }

    protected override void CreateRoleEntity()
    {
        role = RoleCtrl.CreateTempRole("Coco", RoleName, transform);
    }

    protected override void CreateProp()
    {
        base.CreateProp();
        string tAnimPath = "npc_principal";
        Animator tAnim = CocoLoad.InstantiateOrCreate<Animator>(tAnimPath, transform);
        RuntimeAnimatorController tController = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);


        // The loaded controller asset is assigned directly, unlike the read-book observer, which
        // assigns a copy.
        tAnim.runtimeAnimatorController = tController;
        AllAnimators.Add(tAnim);

        role.gameObject.SetActive(false);
        SetRoleHeadBone(tAnim.transform);
    }
}
