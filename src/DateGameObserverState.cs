/// <summary>An onlooker's phase; it starts Idle and loops Warning, PrepObserve, Observe, Idle until Catch or Finish.</summary>
public enum DateGameObserverState
{
    Idle,
    Warning,
    PrepObserve,
    Observe,
    Catch,
    Finish
}
