/*
 * Animator state behaviour that calls OnFlirtAnimStart on every state update once normalized time
 * passes 0.999, so from the clip's end onward. The delegate starts out empty, so calling it needs
 * no null check.
 */
using UnityEngine;


/// <summary>
/// 动画播放到结尾时触发事件
/// </summary>
public class DataGameStartFlirt : StateMachineBehaviour
{

    public System.Action OnFlirtAnimStart = new System.Action(() =>
    {
    });

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.normalizedTime > 0.999f)
        {
            OnFlirtAnimStart();
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
