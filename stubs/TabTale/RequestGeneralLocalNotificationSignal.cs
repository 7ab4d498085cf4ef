// Stand-in for the publisher SDK's RequestGeneralLocalNotificationSignal (TabTale): a request to schedule the game's local notifications.
using strange.extensions.signal.impl;

namespace TabTale
{
    public class RequestGeneralLocalNotificationSignal : Signal
    {
    }
}
