// Stand-in for the publisher SDK's IStateData (TabTale): a piece of saved game state named by GetStateName.
namespace TabTale
{
    public interface IStateData
    {
        /// <summary>The key the state is saved under.</summary>
        string GetStateName();
        string ToLogString();
        IStateData Clone();
    }
}
