/*
 * Cinema scene: after the base placement, registers the two roles as a kiss pair and sets
 * RolePosition.
 */
using UnityEngine;
using ZenmeNia;

public class DateGameCinemaSceneManager : DateGameSceneManagerBase
{
    protected override void SetRolePosition()
    {
        base.SetRolePosition();
        RoleCtrl.AddKissRole(MainRoleEntity, LessRoleEntity);
        RolePosition = new Vector3(-0.05f, 0.02f, -0.92f);
    }
}
