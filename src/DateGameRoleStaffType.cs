/// <summary>The couple's genders; the lower-case name starts a DateGameAnimDate field name.</summary>
public enum DateGameRoleStaffType
{
    Boy_Girl,
    Boy_Boy,
    Girl_Girl
}
