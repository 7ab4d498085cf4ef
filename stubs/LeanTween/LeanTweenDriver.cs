// Part of the LeanTween stand-in: the hidden object's component that steps all tweens once a frame.
using UnityEngine;

internal class LeanTweenDriver : MonoBehaviour
{
    void Update() { LeanTween.Step(); }
    // The driver is kept across scenes, so it goes only with the whole world (a reset): its tweens go with it.
    void OnDestroy() { LeanTween.cancelAll(); }
}
