/*
 * Animator state behaviour that calls OnShoot once the state passes 0.7 of its normalized time,
 * and logs that time when it does.
 */
using UnityEngine;


/// <summary>
/// 动画播放Shoot动画时触发事件shoot
/// </summary>
public class DateGameCuipidShoot : StateMachineBehaviour
{

    public System.Action OnShoot = new System.Action(() =>
    {
    });

    public bool canShoot = true;

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (canShoot && stateInfo.normalizedTime > 0.7f)
        {
            Debug.LogError("stateInfo.normalizedTime : " + stateInfo.normalizedTime);
            // Cleared before the call so the shot fires only once; nothing in this class sets
            // canShoot back to true.
            canShoot = false;
            OnShoot();
        }
    }
}
