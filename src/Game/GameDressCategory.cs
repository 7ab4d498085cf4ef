using ZenmeNia;

namespace Game
{
    /// <summary>A dress-up tab: its category, icon and the pose the role plays when an item of it is put on.</summary>
    public class GameDressCategory
    {
        public EDressupCategory m_category;
        public string m_iconPath;
        public CCAnimationData m_GirlAnimData;
        public CCAnimationData m_BoyAnimData;

        public GameDressCategory(EDressupCategory category, string iconPath, CCAnimationData girlAnim, CCAnimationData boyAnim)
        {
            m_category = category;
            m_iconPath = iconPath;
            m_GirlAnimData = girlAnim;
            m_BoyAnimData = boyAnim;
        }

        public CCAnimationData GetAnimData(bool isGirl)
        {
            return isGirl ? m_GirlAnimData : m_BoyAnimData;
        }
    }
}
