using System.Collections.Generic;

/// <summary>
/// A fixed level-up reward of cupid_unlock_rate_pool: one item from each listed category, and a potion
/// when boost is 1.
/// </summary>
public class CupidLevelUnlockData
{
    public int level;
    public List<string> du_categories;
    public List<string> mu_categories;
    public List<string> nail_categories;
    public int boost;
}
