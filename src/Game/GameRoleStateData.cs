using TabTale;

namespace Game
{
    /// <summary>
    /// Saved role state. The roles' own data (dress, makeup, body) lives in the missions' player
    /// entries, which the record model saves; this state only marks the roles' last save.
    /// </summary>
    public class GameRoleStateData : IStateData
    {
        public long savedTicks;

        public string GetStateName() { return "GameRoleState"; }
        public string ToLogString() { return "GameRoleState: saved=" + savedTicks; }
        public IStateData Clone() { return new GameRoleStateData { savedTicks = savedTicks }; }
    }
}
