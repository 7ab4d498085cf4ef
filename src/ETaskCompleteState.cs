/// <summary>State of a mission task: accepted (open) or completed.</summary>
public enum ETaskCompleteState
{
    Accepted,
    Completed
}
