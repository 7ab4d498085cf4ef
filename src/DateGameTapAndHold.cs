/*
 * On start, ping-pongs this object's alpha toward 0.7 in half-second legs, repeated int.MaxValue
 * times.
 */
using UnityEngine;

public class DateGameTapAndHold : MonoBehaviour {

    private void Start()
    {
        LeanTween.alpha(gameObject, 0.7f, 0.5f).setLoopPingPong().setRepeat(int.MaxValue);
    }
}
