/*
 * Builds a shopping police observer: CreateRoleEntity makes a temporary role, and CreateProp first
 * runs the base prop creation with the prop paths from InitInfos, then loads the police model,
 * drives it with the role animator controller, registers it, hides the temporary role and makes
 * the model the head bone.
 */
using UnityEngine;
using Game;
using ZenmeNia;

public class DateGameObserverPoliceInShop : DateGameObserverBase
{
    [Inject]
    public CocoRoleControl RoleCtrl { get; set; }

    protected override GameRoleID RoleId { get; set; }
    protected override string RoleName { get; set; }
    protected override string RoleAnimPath { get; set; }
    protected override string PropPath { get; set; }
    protected override string PropAnimPath { get; set; }
    protected override Vector3 roleLocalPosition { get; set; }
    protected override Vector3 roleLocalAngle { get; set; }

    protected override void InitInfos()
    {
        RoleId = GameRoleID.Tallenor;
        RoleName = "DateGameObserverPoliceInShop";
        RoleAnimPath = "Animator/npc_police_shopping";
        PropPath = "npc_police_DuiJiangJi";
        PropAnimPath = "Animator/npc_police_shopping_prop";
        // Shifts the tip 0.45 up on y with no x offset.
        tip_offset = new Vector2(0f, 0.45f);
    }

    protected override void CreateRoleEntity()
    {
        role = RoleCtrl.CreateTempRole("Coco", RoleName, transform, false);
    }

    protected override void CreateProp()
    {
        base.CreateProp();
        string path = "npc_police";
        Animator anim = CocoLoad.InstantiateOrCreate<Animator>(path, transform, CocoLoad.TransStayOption.Non);
        RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(RoleAnimPath);
        anim.runtimeAnimatorController = controller;

        AllAnimators.Add(anim);
        // Needs role set by CreateRoleEntity beforehand.
        role.gameObject.SetActive(false);
        SetRoleHeadBone(anim.transform);
    }
}
