/// <summary>What the dating couple is doing; starts Idle.</summary>
public enum DateGameRolerState
{
    Idle,
    Flirt,
    Kiss,
    Catch
}
