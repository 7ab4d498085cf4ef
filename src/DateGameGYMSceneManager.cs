/*
 * Gym scene: registers the two roles as a kiss pair, sets RolePosition, and marks each observer's
 * data for gym dress.
 */
using UnityEngine;
using ZenmeNia;

public class DateGameGYMSceneManager : DateGameSceneManagerBase
{

    protected override void SetRolePosition()
    {
        base.SetRolePosition();
        RoleCtrl.AddKissRole(MainRoleEntity, LessRoleEntity);
        RolePosition = new Vector3(0.18f, 0, -0.82f);
    }

    protected override void SetDateGameObserverData(DateGameObserverBase pData)
    {
        // Set before the base call so the base already receives GymDress as true.
        pData.GymDress = true;
        base.SetDateGameObserverData(pData);
    }

}
