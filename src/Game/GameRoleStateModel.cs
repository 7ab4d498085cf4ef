using System;
using TabTale;

namespace Game
{
    /// <summary>
    /// Saves the roles after an edit of the current role (its makeup): the role entries are part of
    /// the missions, so PublicSave writes the missions through MissionController, then this state.
    /// </summary>
    public class GameRoleStateModel : StateModel<GameRoleStateData>
    {
        public void PublicSave()
        {
            MissionController.GetInstance().SaveMission();
            _data.savedTicks = DateTime.Now.Ticks;
            Save();
        }
    }
}
