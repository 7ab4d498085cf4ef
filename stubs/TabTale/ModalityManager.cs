// Stand-in for the publisher SDK's modality manager (TabTale): a popup stack that opens prefabs by name and reports their closing.
using System.Collections.Generic;
using UnityEngine;

namespace TabTale
{
    /// <summary>
    /// Add loads the popup prefab with Resources.Load&lt;GameObject&gt;(path) and instantiates it under a
    /// new object named after the path (the handle's Parent) under Root. Destroying the popup or its parent,
    /// or handle.Close(), closes it: the handle leaves the stack and raises CloseCompleteEvent.
    /// </summary>
    public class ModalityManager : IModalityManager
    {
        readonly List<AppModalHandle> open = new List<AppModalHandle>();
        Transform root;

        /// <summary>Where popups are opened; by default an object "ModalityRoot" made on first use (it ends with the scene).</summary>
        public Transform Root
        {
            get
            {
                if (root == null) root = new GameObject("ModalityRoot").transform;
                return root;
            }
            set { root = value; }
        }

        /// <summary>The open popups, the top one last.</summary>
        public IList<AppModalHandle> Open { get { return open.AsReadOnly(); } }

        public IModalHandle Add(IModalHandle handle, bool isOverlay, bool closeOthers)
        {
            var h = handle as AppModalHandle;
            if (h == null || h.IsOpen) return h;
            if (closeOthers)
                foreach (var other in open.ToArray()) other.Close();

            var parent = new GameObject(h.PrefabPath);
            parent.transform.SetParent(Root, false);
            h.manager = this;
            h.Parent = parent;
            h.IsOpen = true;
            var prefab = Resources.Load<GameObject>(h.PrefabPath);
            if (prefab != null)
            {
                h.Popup = Object.Instantiate(prefab, parent.transform);
                h.Popup.name = prefab.name;
                h.Popup.AddComponent<ModalCloseWatcher>().handle = h;
            }
            else Debug.LogWarning("ModalityManager: no popup prefab '" + h.PrefabPath + "'");
            parent.AddComponent<ModalCloseWatcher>().handle = h;
            open.Add(h);
            Debug.Log("ModalityManager: popup '" + h.PrefabPath + "' opened");
            return h;
        }

        internal void Forget(AppModalHandle handle) { open.Remove(handle); }
    }
}
