// Stand-in for the publisher SDK's BackButtonService (TabTale): a stack of back-button listeners; the host delivers a press.
using System.Collections.Generic;

namespace TabTale
{
    public class BackButtonService
    {
        readonly List<IBackButtonListener> listeners = new List<IBackButtonListener>();

        public void AddListener(IBackButtonListener listener)
        {
            listeners.Remove(listener);
            listeners.Add(listener);
        }

        public void RemoveListener(IBackButtonListener listener) { listeners.Remove(listener); }

        /// <summary>
        /// The host's part: a back-button press. The last added listener is asked first, down the
        /// stack until one consumes it. Returns whether one did.
        /// </summary>
        public bool PressBackButton()
        {
            for (int i = listeners.Count - 1; i >= 0; i--)
            {
                if (i >= listeners.Count) continue;
                if (listeners[i].HandleBackButtonPress()) return true;
            }
            return false;
        }
    }
}
