using System;
using UnityEngine;

/// <summary>
/// On the Cupid's idle state in a date scene: reports each time the idle is left, with the state's
/// normalized time, so the scene can play a random pose after several full idles.
/// </summary>
public class DateGameCupidIdleAnim : StateMachineBehaviour
{
    public Action<float> OnIdleExit = (progress) => { };

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        OnIdleExit(stateInfo.normalizedTime);
    }
}
