// Stand-in for FingerGestures' Gesture base: where a recognised gesture is and what it is over; filled by whoever raises it.
using UnityEngine;

public class Gesture
{
    /// <summary>The screen position of the gesture.</summary>
    public Vector2 Position { get; set; }
    /// <summary>The object under the gesture, if any.</summary>
    public GameObject Selection { get; set; }
}
