// Part of the LeanTween stand-in: the hidden object's component that steps all tweens once a frame.
using UnityEngine;

internal class LeanTweenDriver : MonoBehaviour
{
    void Update() { LeanTween.Step(); }
}
