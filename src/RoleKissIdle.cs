/*
 * Counts exits after full plays of the kiss idle state. When the count reaches a random target, it
 * triggers pose001 or pose002 with equal chance.
 */
using UnityEngine;
using ZenmeNia;

/// <summary>
/// kiss动作随机切换不同动作
/// </summary>
public class RoleKissIdle : StateMachineBehaviour
{
    int _PoseIndex;
    int _PoseRandom = -1;
    int _RandomMin = 2;
    int _RandomMax = 4;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.normalizedTime > 1)
        {
            // Chosen once per behaviour instance. Random.Range with ints excludes the maximum, so
            // the target is 2 or 3.
            if (_PoseRandom == -1)
                _PoseRandom = Random.Range(_RandomMin, _RandomMax);
            _PoseIndex++;
            if (_PoseIndex == _PoseRandom)
            {
                var Random_prop = Random.Range(_RandomMin, _RandomMax);
                // Resetting to -1 rather than 0 means later cycles need one more exit: with a
                // target of 2, the first pose comes after 2 exits and each later pose after 3.
                _PoseIndex = -1;
                if (CCRandom.Bool)
                {
                    animator.SetTrigger("pose001");
                }
                else
                {
                    animator.SetTrigger("pose002");
                }
            }
        }
    }

    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
