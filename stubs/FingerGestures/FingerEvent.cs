// Stand-in for FingerGestures' FingerEvent base: a finger's position and the object under it; filled by whoever raises it.
using UnityEngine;

public class FingerEvent
{
    public Vector2 Position { get; set; }
    public GameObject Selection { get; set; }
}
