/// <summary>Whether the couple of a date scene stands or sits.</summary>
public enum SceneKissRoleState
{
    Stand,
    Seat
}
