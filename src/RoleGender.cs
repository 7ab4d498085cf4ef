/// <summary>Gender of a role.</summary>
public enum RoleGender
{
    Female,
    Male
}
