using System.Collections.Generic;
using TabTale;

namespace Game
{
    /// <summary>Saved reward notices: rewards not yet seen and whether the suit tab opens by itself.</summary>
    public class GameCenterRecordData : IStateData
    {
        public List<string> unreadRewards = new List<string>();
        public bool needAutoShowSuitCategory = true;

        public string GetStateName() { return "GameCenterRecord"; }
        public string ToLogString() { return "GameCenterRecord: unread=" + unreadRewards.Count; }
        public IStateData Clone()
        {
            return new GameCenterRecordData { unreadRewards = new List<string>(unreadRewards), needAutoShowSuitCategory = needAutoShowSuitCategory };
        }
    }
}
