/*
 * Records a cupid level change as previous and current level and experience, and fills a gift list
 * at most once from CupidLevelControl.
 */
using System.Collections.Generic;

public class CupidLevelUpData
{
    public int m_preLevel;
    public int m_curLevel;
    public float m_preExp;
    public float m_curExp;

    public int m_giftCount;
    public List<string> m_gifts;

    public CupidLevelUpData()
    {
    }

    public void RandomGifts()
    {
        if (m_gifts == null)
        {
            m_gifts = new List<string>();
        }

        if (m_gifts.Count > 0)
        {
            return;
        }
        var cgifts = Singleton<CupidLevelControl>.GetInstance().RandomLevelUpGift(m_giftCount);
        if (cgifts.Count > 0)
        {
            m_gifts.AddRange(cgifts);
        }
        // The requested count becomes the count actually returned, so asking for 3 and getting 2
        // stores 2.
        m_giftCount = cgifts.Count;
    }
}
