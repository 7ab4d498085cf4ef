// Stand-in for the publisher SDK's IModalHandle (TabTale): one open popup of the modality manager.
using System;
using UnityEngine;

namespace TabTale
{
    public interface IModalHandle
    {
        /// <summary>The object the popup was opened under (the popup is its child).</summary>
        GameObject Parent { get; }

        /// <summary>Raised once, when the popup's objects are gone.</summary>
        event Action<IModalHandle> CloseCompleteEvent;

        /// <summary>Closes the popup (its objects are destroyed at the end of the frame).</summary>
        void Close();
    }
}
