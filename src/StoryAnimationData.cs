using ZenmeNia;

/// <summary>A story dialog speaker's idle (Cupid): flying standby, with a pose after every second standby when poses are on.</summary>
public class StoryAnimationData : ISceneAnimationData
{
    private static readonly CCAnimationData[] Poses = { AnimationConfig.POSE01_CUPID, AnimationConfig.POSE02_CUPID, AnimationConfig.POSE03_CUPID, AnimationConfig.HAPPY_CUPID };

    private bool m_PoseEnable;
    private int m_Count;

    public void SetPoseEnable(bool enable)
    {
        m_PoseEnable = enable;
    }

    public CCAnimationData GetNextAnimData()
    {
        m_Count++;
        if (m_PoseEnable && m_Count % 3 == 0)
        {
            return Poses[(m_Count / 3 - 1) % Poses.Length];
        }
        return AnimationConfig.FLY_STANDBY_CUPID;
    }
}
