using Game;

/// <summary>Gender of the game's roles: Tallenor (Coco) is the girl; Mark and Cupid are boys.</summary>
public static class RoleUtils
{
    public static bool IsGirl(GameRoleID roleId)
    {
        return roleId == GameRoleID.Tallenor;
    }

    public static RoleGender Gender(GameRoleID roleId)
    {
        return IsGirl(roleId) ? RoleGender.Female : RoleGender.Male;
    }
}
