// Stand-in for FingerGestures' FingerDownEvent: a finger touched the screen.
public class FingerDownEvent : FingerEvent
{
}
