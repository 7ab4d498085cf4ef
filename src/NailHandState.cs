/// <summary>Whether the nail hand is shown closed or open.</summary>
public enum NailHandState
{
    Close,
    Open
}
