/// <summary>
/// Per-level observer timings in seconds, read by the Run loop.
/// </summary>
public class DateGameObserverLevel
{
    public float startTime = 10;

    public float idleTime_Min = 10;

    public float idleTime_Max = 15;

    public float warningTime = 3;

    public float observerTime = 3;
}
