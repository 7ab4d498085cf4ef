/// <summary>
/// One row of level_unlock_item_config: for a role (GameRoleID name) and category (enum name), one lock
/// character per item index: '1' none, '2' Cupid level, '3' rewarded video, '4' purchase.
/// </summary>
public class CupidLevelItemUnlockData
{
    public string roleId;
    public string category;
    public string unlock_data;
}
