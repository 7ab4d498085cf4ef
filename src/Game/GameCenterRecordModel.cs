using System.Collections.Generic;
using TabTale;

namespace Game
{
    /// <summary>The reward notices of the dress-up tabs, saved on each change.</summary>
    public class GameCenterRecordModel : StateModel<GameCenterRecordData>
    {
        public List<string> UnreadRewards { get { return _data.unreadRewards; } }

        public bool NeedAutoShowSuitCategory
        {
            get { return _data.needAutoShowSuitCategory; }
            set { _data.needAutoShowSuitCategory = value; Save(); }
        }
    }
}
