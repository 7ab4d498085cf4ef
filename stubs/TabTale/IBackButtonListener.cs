// Stand-in for the publisher SDK's IBackButtonListener (TabTale): a receiver of the device back button.
namespace TabTale
{
    public interface IBackButtonListener
    {
        /// <summary>True when the press was consumed, so listeners below it do not get it.</summary>
        bool HandleBackButtonPress();
    }
}
