using ZenmeNia;

/// <summary>The spa patient's idle: standby, and every third clip a look at the player.</summary>
public class SpaAnimationData : ISceneAnimationData
{
    private int m_Count;

    public CCAnimationData GetNextAnimData()
    {
        m_Count++;
        return m_Count % 3 == 0 ? SpaData.Instance.CA_Spa_See : SpaData.Instance.CA_Spa_Standby;
    }
}
