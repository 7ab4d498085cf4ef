// Stand-in for FingerGestures' TapGesture: a tap at a position.
public class TapGesture : Gesture
{
}
