// Part of the publisher SDK stand-in (TabTale): tells a modal handle that its popup's objects were destroyed.
using UnityEngine;

namespace TabTale
{
    public class ModalCloseWatcher : MonoBehaviour
    {
        internal AppModalHandle handle;

        void OnDestroy()
        {
            if (handle != null) handle.Closed();
        }
    }
}
