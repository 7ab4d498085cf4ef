// Stand-in for the publisher SDK's RateUsDialogResult (TabTale): how the player left the rate-us popup.
namespace TabTale
{
    public enum RateUsDialogResult
    {
        Close,
        Rate,
    }
}
