// Stand-in for FingerGestures' ContinuousGesture: a gesture that lasts over frames, with its phase.
public class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase { get; set; }
}
