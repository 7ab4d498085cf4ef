// Stand-in for the publisher SDK's AppModalHandle (TabTale): a popup prefab, by its Resources path, to open modally.
using System;
using UnityEngine;

namespace TabTale
{
    public class AppModalHandle : IModalHandle
    {
        public AppModalHandle(string prefabPath, IModalMaskType maskType)
        {
            PrefabPath = prefabPath;
            MaskType = maskType;
        }

        public string PrefabPath { get; private set; }
        public IModalMaskType MaskType { get; private set; }
        public GameObject Parent { get; internal set; }
        /// <summary>The popup made from the prefab (null when Resources has no such prefab).</summary>
        public GameObject Popup { get; internal set; }
        public bool IsOpen { get; internal set; }

        public event Action<IModalHandle> CloseCompleteEvent;

        internal ModalityManager manager;

        public void Close()
        {
            if (IsOpen && Parent != null) UnityEngine.Object.Destroy(Parent);
            else Closed();
        }

        /// <summary>Called when the popup or its parent is destroyed: reports the close once.</summary>
        internal void Closed()
        {
            if (!IsOpen) return;
            IsOpen = false;
            if (Parent != null) UnityEngine.Object.Destroy(Parent);
            if (manager != null) manager.Forget(this);
            CloseCompleteEvent?.Invoke(this);
        }
    }
}
