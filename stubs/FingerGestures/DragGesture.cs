// Stand-in for FingerGestures' DragGesture: a drag, with its movement since the last update.
using UnityEngine;

public class DragGesture : ContinuousGesture
{
    public Vector2 DeltaMove { get; set; }
}
