/// <summary>The genders of a mission's couple, main role first; None when not chosen.</summary>
public enum MissionFactoryRolesGender
{
    None,
    BoyGirl,
    GirlBoy,
    BoyBoy,
    GirlGirl
}
