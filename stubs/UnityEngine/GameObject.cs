// Stand-in for the Unity engine's GameObject (stubs/UnityEngine): components, hierarchy, active state, tags, layers, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, live, destroying;
        internal Scene rootScene;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            rootScene = SceneManager.activeScene;
            var t = new Transform();
            t.go = this;
            components.Add(t);
            if (live) EngineHost.MakeLive(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any string is taken as a tag here and null becomes "Untagged", unlike Unity, which
        /// throws when the tag is not defined in the tag manager.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }
        public bool CompareTag(string t) => m_tag == t;
        public Scene scene => transform.root.gameObject.rootScene;

        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy { get { var p = transform.m_parent; return activeSelfField && (p is null || p.gameObject.activeInHierarchy); } }
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            var was = activeInHierarchy;
            activeSelfField = value;
            if (live && was != activeInHierarchy) EngineHost.ChangeActive(this, !was);
        }

        // Components.
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return type == typeof(RectTransform) && !(transform is RectTransform) ? transform.MakeRect() : transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            // The loader gives a scene's unset serialized string as "", never null.
            if (EngineHost.loadingScene) ObjectCopier.EmptyStrings(c);
            components.Add(c);
            if (live) EngineHost.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c; return null; }
        public bool TryGetComponent<T>(out T c) { c = GetComponent<T>(); return c != null; }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public void GetComponents<T>(List<T> result) { result.Clear(); result.AddRange(components.OfType<T>()); }
        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive) => Walk(this, includeInactive).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Walk(this, includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => Walk(this, includeInactive).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type) => GetComponentInParent(type, false);
        public Component GetComponentInParent(Type type, bool includeInactive) => Up(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => Up(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        public void GetComponentsInParent<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInParent<T>(includeInactive)); }

        internal static IEnumerable<GameObject> Walk(GameObject g, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy) yield break;
            yield return g;
            foreach (var c in g.transform.children.ToArray())
                foreach (var d in Walk(c.gameObject, includeInactive)) yield return d;
        }
        static IEnumerable<GameObject> Up(GameObject g) { for (var t = g.transform; t is not null; t = t.m_parent) yield return t.gameObject; }

        // Messages.
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Deliver(new[] { this }, methodName, value, options);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Deliver(Up(this), methodName, value, options);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => Deliver(Walk(this, false), methodName, parameter, options);

        static void Deliver(IEnumerable<GameObject> targets, string method, object value, SendMessageOptions options)
        {
            var received = false;
            foreach (var g in targets.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.components.OfType<MonoBehaviour>().ToArray())
                    if (EngineHost.CallMessage(c, method, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError($"SendMessage {method} has no receiver!");
        }

        // Finding.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var path = name.TrimStart('/');
                var i = path.IndexOf('/');
                string first = i < 0 ? path : path.Substring(0, i), rest = i < 0 ? null : path.Substring(i + 1);
                foreach (var g in EngineHost.objects.ToArray())
                {
                    if (g.transform.m_parent is not null || g.name != first) continue;
                    var t = rest == null ? g.transform : g.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return EngineHost.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag no object carries gives null here, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal override void DestroyNow() => EngineHost.DestroyGameObject(this);
    }
}
