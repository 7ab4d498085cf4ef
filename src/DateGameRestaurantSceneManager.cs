/*
 * Restaurant scene: after the base placement, registers the two roles as a kiss pair and sets
 * RolePosition.
 */
using UnityEngine;
using ZenmeNia;

public class DateGameRestaurantSceneManager : DateGameSceneManagerBase
{
    protected override void SetRolePosition()
    {
        base.SetRolePosition();
        RoleCtrl.AddKissRole(MainRoleEntity, LessRoleEntity);
        RolePosition = new Vector3(0f, 0, -2.26f);
    }
}
