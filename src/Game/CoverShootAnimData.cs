using ZenmeNia;

namespace Game
{
    /// <summary>The cover shoot model's clips: standby, then the three photo poses in turn, each followed by standby.</summary>
    public class CoverShootAnimData : ISceneAnimationData
    {
        private static readonly CCAnimationData[] Poses = { AnimationConfig.PHOTO_POSE01_PLAYER, AnimationConfig.PHOTO_POSE02_PLAYER, AnimationConfig.PHOTO_POSE03_PLAYER };

        private int m_Count;

        public CCAnimationData GetNextAnimData()
        {
            m_Count++;
            if (m_Count % 2 == 0)
            {
                return Poses[(m_Count / 2 - 1) % Poses.Length];
            }
            return AnimationConfig.PHOTO_STANDBY_PLAYER;
        }
    }
}
