/// <summary>Which of a same-gender couple a flirt animator is for; the lower-case name is part of a DateGameAnimDate field name.</summary>
public enum DateGameRoleOrderType
{
    Main,
    Less
}
