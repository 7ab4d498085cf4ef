// Stand-in for FingerGestures' ContinuousGesturePhase: the phase of a drag or pinch.
/// <summary>Ended and Finished are one phase under two names (the game's handlers use either).</summary>
public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended,
    Finished = Ended,
}
