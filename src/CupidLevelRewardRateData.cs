/// <summary>
/// Random level-up reward weights of cupid_unlock_rate_pool: count gifts, a potion with boost_rate
/// chance, the rest split between dress, makeup and nail categories by weight.
/// </summary>
public class CupidLevelRewardRateData
{
    public int level;
    public int count;
    public float boost_rate;
    public float du_rate;
    public float mu_rate;
    public float nail_rate;
}
