// Stand-in for the publisher SDK's local notification data (TabTale): what to say and when.
using System;

namespace TabTale
{
    public class LocalNotification
    {
        public string id;
        public string message;
        public TimeSpan delay;
    }
}
