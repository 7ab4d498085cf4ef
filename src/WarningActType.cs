/// <summary>What a WarningSingle asks the warning HUD to do with an onlooker's tip.</summary>
public enum WarningActType
{
    add_warning,
    delete_warning,
    add_thinkpopup,
    delete_thinkpopup
}
