// Stand-in for FingerGestures' PinchGesture: a two-finger pinch, with the change of the fingers' gap since the last update.
public class PinchGesture : ContinuousGesture
{
    public float Delta { get; set; }
}
