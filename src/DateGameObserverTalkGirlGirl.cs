/*
 * Observer made of two characters talking to each other. InitInfos gives the first role its id,
 * name and left-side talk animator, and the base creates that role. CreateRoleEntity then adds a
 * second character under the same transform. That character gets a random role record, a random
 * dress (gym dress when GymDress is set), double materials and a random body size. Its animator
 * receives its own copy of the right-side talk controller and joins AllAnimators, and role is
 * finally pointed at this second character.
 */
using ZenmeNia;
using UnityEngine;

/// <summary>
/// 找这个人聊天的npc
/// </summary>
public class DateGameObserverTalkGirlGirl : DateGameObserverBase
{
    /// <summary>
    /// 人物角色
    /// </summary>
    protected override Game.GameRoleID RoleId {
        get; set;
    }

    /// <summary>
    /// 人物名字
    /// </summary>
    protected override string RoleName {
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

    /// <summary>
    /// Not assigned in this class, so CratePropEntity reads the default GameRoleID value for the
    /// record, gender and body-size calls.
    /// </summary>
    Game.GameRoleID _LessRoleId;
    string _LessRoleAnim = "Animator/npc_talk_girl_right_001";
    protected override void InitInfos()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverTalkGirlGirl";
        RoleAnimPath = "Animator/npc_talk_girl_left_002";
    }

    protected override void CreateRoleEntity()
    {
        base.CreateRoleEntity();
        CratePropEntity();
    }

    void CratePropEntity()
    {
        var lessRoleDB = GameRoleDB.RandomRoleDB(_LessRoleId);
        lessRoleDB.roleName = RoleName + "_prop";
        lessRoleDB.dressupData = UnitySingleton<DateGameObserverRandomDress>.Instance.RandomDress(RoleUtils.Gender(_LessRoleId), GymDress);
        var lessRoleEntity = GameCreateRoleTool.Instance.CreateRoleEntity(transform, lessRoleDB, false);

        GameDressupData.ReplaceDoubleMaterials(lessRoleEntity, lessRoleDB.roleID);
        GameRoleDB.SetRoleBodySize(RoleUtils.IsGirl(_LessRoleId), lessRoleEntity, GameRoleDB.RandomBodySize());

        Animator animator = lessRoleEntity.GetComponentInChildren<Animator>();
        if (animator != null)
        {
            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(_LessRoleAnim);

            if (controller != null)
            {
                // A copy of the loaded controller is assigned, so this animator does not use the
                // shared loaded asset itself.
                controller = Instantiate(controller);
                animator.runtimeAnimatorController = controller;
            }

            AllAnimators.Add(animator);
        }

        // role now refers to the second character, replacing any value the base creation stored.
        role = lessRoleEntity;
    }
}
