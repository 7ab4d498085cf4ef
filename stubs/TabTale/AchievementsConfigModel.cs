// Stand-in for the publisher SDK's AchievementsConfigModel (TabTale): with no store configuration, an achievement's id is its name.
namespace TabTale
{
    public class AchievementsConfigModel
    {
        public string GetAchievementId(string achievementName) { return achievementName; }
    }
}
