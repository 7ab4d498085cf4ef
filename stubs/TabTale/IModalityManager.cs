// Stand-in for the publisher SDK's IModalityManager (TabTale): opens popups modally and tracks them.
namespace TabTale
{
    public interface IModalityManager
    {
        /// <summary>
        /// Opens the handle's popup on top of those open (closeOthers closes them first) and returns the
        /// handle, or null when it is not a popup this manager opens.
        /// </summary>
        IModalHandle Add(IModalHandle handle, bool isOverlay, bool closeOthers);
    }
}
