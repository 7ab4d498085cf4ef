/*
 * Book-reading woman observer. InitInfos sets the role id, name, animator and prop paths and the
 * warning offset. CreateRoleEntity builds the role through the injected CocoRoleControl.
 * CreateProp runs the base prop creation, then loads an npc_principal model, gives it a copy of
 * the role's animator controller and adds it to AllAnimators. It also hides the created role and
 * takes the head bone from the model.
 */
using ZenmeNia;
using UnityEngine;

/// <summary>
/// 看书的女生
/// </summary>
public class DateGameObserverWomanReadBook : DateGameObserverBase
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
        RoleName = "DateGameObserverWomanReadBook";
        RoleAnimPath = "Animator/npc_woman_readbook";
        PropPath = "npc_woman_book";
        PropAnimPath = "Animator/npc_woman_readbook_prop";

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


        // Assigning a copy means this animator does not use the shared loaded controller asset
        // itself.
        tAnim.runtimeAnimatorController = Instantiate(tController);
        AllAnimators.Add(tAnim);

        // Once the created role is hidden, the npc_principal model is what shows on screen and
        // what supplies the head bone.
        role.gameObject.SetActive(false);
        SetRoleHeadBone(tAnim.transform);
    }

}
