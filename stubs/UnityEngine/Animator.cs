// Stand-in for the Unity engine's Animator, AnimatorStateInfo, RuntimeAnimatorController and StateMachineBehaviour (stubs/UnityEngine): parameters, the current state and its normalized time advancing per frame; nothing moves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public struct AnimatorStateInfo
    {
        internal int m_short, m_full, m_tag;
        internal float m_time, m_length, m_speed;
        internal bool m_loop;
        public bool IsName(string name) { var h = Animator.StringToHash(name); return h == m_short || h == m_full; }
        public bool IsTag(string tag) => Animator.StringToHash(tag) == m_tag;
        public int shortNameHash => m_short;
        public int fullPathHash => m_full;
        public int nameHash => m_full;
        public int tagHash => m_tag;
        public float normalizedTime => m_time;
        public float length => m_length;
        public float speed => m_speed;
        /// <summary>
        /// speedMultiplier is fixed at 1 in this stub, while Unity gives the value of the state's
        /// speed multiplier parameter.
        /// </summary>
        public float speedMultiplier => 1;
        public bool loop => m_loop;
    }

    // An animator controller asset: read from <path>.controller.json where it ships (Read), else a placeholder with no states; the host may describe states (length, loop, behaviours) as the asset would hold them.
    public class RuntimeAnimatorController : Object
    {
        internal sealed class State { public string name; public float length = 1; public bool loop; public AnimationClip clip; public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>(); }
        [NonSerialized] internal readonly Dictionary<string, State> states = new Dictionary<string, State>();
        /// <summary>Host side: the state the controller starts in.</summary>
        public string defaultState { get; set; }
        /// <summary>Host side: a state's clip length in seconds and whether it loops.</summary>
        public void SetState(string stateName, float length, bool loop) { var s = Get(stateName); s.length = length > 0 ? length : 1; s.loop = loop; s.clip = new AnimationClip { name = stateName, length = s.length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once }; }
        /// <summary>Host side: a StateMachineBehaviour on a state (each Animator gets its own copy).</summary>
        public void AddStateBehaviour(string stateName, StateMachineBehaviour behaviour) => Get(stateName).behaviours.Add(behaviour);
        /// <summary>One clip per described state, named after it, with its length.</summary>
        public AnimationClip[] animationClips => states.Values.Select(s => s.clip ??= new AnimationClip { name = s.name, length = s.length }).ToArray();
        internal State Get(string n) { if (!states.TryGetValue(n, out var s)) states[n] = s = new State { name = n }; return s; }
        /// <summary>An asset shipped as Resources/&lt;path&gt;.controller.json: {"states": [{"name": "...", "behaviours": ["ClassName", ...]}]}.</summary>
        internal static RuntimeAnimatorController Read(string json)
        {
            var c = new RuntimeAnimatorController();
            using var doc = System.Text.Json.JsonDocument.Parse(json, new System.Text.Json.JsonDocumentOptions { CommentHandling = System.Text.Json.JsonCommentHandling.Skip });
            foreach (var s in doc.RootElement.GetProperty("states").EnumerateArray())
            {
                var st = c.Get(s.GetProperty("name").GetString());
                if (s.TryGetProperty("behaviours", out var bs)) foreach (var b in bs.EnumerateArray()) st.behaviours.Add((StateMachineBehaviour)ScriptableObject.CreateInstance(b.GetString()));
            }
            return c;
        }
        internal State Find(int hash) => states.Values.FirstOrDefault(s => Animator.StringToHash(s.name) == hash || Animator.StringToHash("Base Layer." + s.name) == hash);
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour, ITicking
    {
        sealed class Layer { public string name; public int hash; public float time; public float length = 1; public bool loop; public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>(); public (int hash, string name, float t)? pending; public float weight = 1; }
        [NonSerialized] readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, Layer> layers = new Dictionary<int, Layer>();
        [NonSerialized] readonly Dictionary<(RuntimeAnimatorController.State, StateMachineBehaviour), StateMachineBehaviour> ownBehaviours = new Dictionary<(RuntimeAnimatorController.State, StateMachineBehaviour), StateMachineBehaviour>();
        RuntimeAnimatorController m_controller;

        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public bool isInitialized => m_controller != null;
        /// <summary>
        /// layerCount is always 1 here, whereas Unity reports the number of layers in the assigned
        /// controller.
        /// </summary>
        public int layerCount => 1;
        public bool hasBoundPlayables => m_controller != null;
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_controller;
            set
            {
                m_controller = value; layers.Clear(); ownBehaviours.Clear();
                if (value?.defaultState != null) Enter(L(0), StringToHash(value.defaultState), value.defaultState, 0, 0);
            }
        }

        static readonly uint[] crc = Enumerable.Range(0, 256).Select(n => { var c = (uint)n; for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; return c; }).ToArray();
        public static int StringToHash(string name)
        {
            var c = 0xFFFFFFFFu;
            foreach (var b in Encoding.UTF8.GetBytes(name ?? "")) c = crc[(c ^ b) & 0xFF] ^ (c >> 8);
            return (int)(c ^ 0xFFFFFFFFu);
        }

        // Parameters.
        T Get<T>(int id) => parameters.TryGetValue(id, out var v) && v is T t ? t : default;
        /// <summary>
        /// Any name is stored in this stub; Unity logs a warning when the controller has no such
        /// parameter.
        /// </summary>
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => parameters[id] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        /// <summary>
        /// The damping arguments are ignored and the value is set at once; Unity moves the value
        /// toward it over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public void SetFloat(int id, float value) => parameters[id] = value;
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => parameters[id] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        // A trigger stays set until a transition uses it or ResetTrigger clears it (placeholder controllers have no transitions).
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void SetTrigger(int id) => parameters[id] = true;
        public void ResetTrigger(string name) => parameters[StringToHash(name)] = false;
        public void ResetTrigger(int id) => parameters[id] = false;
        public bool IsParameterControlledByCurve(string name) => false;

        // States: Play and CrossFade take effect at the animator's next update, as in the engine.
        Layer L(int i) { if (i < 0) i = 0; if (!layers.TryGetValue(i, out var l)) layers[i] = l = new Layer(); return l; }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => L(layer).pending = (StringToHash(stateName), stateName, normalizedTime);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) => L(layer).pending = (stateNameHash, null, normalizedTime);
        /// <summary>
        /// The fixed time in seconds is passed on as a normalized time, so a fixedTime of 0.5 on a
        /// 2-second state starts it at 1 second here, where Unity starts it at 0.5 seconds.
        /// </summary>
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) => Play(stateName, layer, fixedTime);
        /// <summary>
        /// transitionDuration is ignored, so the state switches outright at the next update; Unity
        /// blends over that duration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(stateName, layer, normalizedTime);
        public void CrossFade(int stateHash, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(stateHash, layer, normalizedTime);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer = -1, float fixedTime = 0) => Play(stateName, layer, fixedTime);
        /// <summary>
        /// Always false, because no blend is ever run; Unity reports an ongoing transition on the
        /// layer.
        /// </summary>
        public bool IsInTransition(int layerIndex) => false;
        public bool HasState(int layerIndex, int stateID) => m_controller?.Find(stateID) != null;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var l = L(layerIndex);
            return new AnimatorStateInfo { m_short = l.hash, m_full = l.name != null ? StringToHash("Base Layer." + l.name) : l.hash, m_time = l.time / l.length, m_length = l.length, m_speed = speed, m_loop = l.loop };
        }
        /// <summary>
        /// Only a default, all-zero info comes back; Unity describes the state being blended toward
        /// during a transition.
        /// </summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
        public float GetLayerWeight(int layerIndex) => L(layerIndex).weight;
        public void SetLayerWeight(int layerIndex, float weight) => L(layerIndex).weight = weight;
        public string GetLayerName(int layerIndex) => layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;
        /// <summary>
        /// Only "Base Layer" is known; Unity looks up any layer name in the controller.
        /// </summary>
        public int GetLayerIndex(string layerName) => layerName == "Base Layer" ? 0 : -1;
        public void Rebind() { layers.Clear(); if (m_controller?.defaultState != null) Enter(L(0), StringToHash(m_controller.defaultState), m_controller.defaultState, 0, 0); }
        public void StopPlayback() { }

        public T GetBehaviour<T>() where T : StateMachineBehaviour => GetBehaviours<T>().FirstOrDefault();
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour =>
            m_controller == null ? new T[0] : m_controller.states.Values.SelectMany(s => s.behaviours.Select(b => Own(s, b))).OfType<T>().ToArray();
        StateMachineBehaviour Own(RuntimeAnimatorController.State s, StateMachineBehaviour b)
        {
            if (!ownBehaviours.TryGetValue((s, b), out var o)) ownBehaviours[(s, b)] = o = Instantiate(b);
            return o;
        }

        void Enter(Layer l, int hash, string name, float normalizedTime, int index)
        {
            var old = m_controller?.Find(l.hash);
            if (old != null) foreach (var b in old.behaviours.ToArray()) Own(old, b).OnStateExit(this, GetCurrentAnimatorStateInfo(index), index);
            var st = name != null ? m_controller?.Get(name) : m_controller?.Find(hash);
            l.hash = hash; l.name = name ?? st?.name; l.length = st?.length ?? 1; l.loop = st?.loop ?? false;
            l.time = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime * l.length;
            if (st != null) foreach (var b in st.behaviours.ToArray()) Own(st, b).OnStateEnter(this, GetCurrentAnimatorStateInfo(index), index);
        }

        /// <summary>Advances the animator by deltaTime (the frame loop calls this each frame for an active, enabled animator).</summary>
        public void Update(float deltaTime)
        {
            foreach (var kv in layers.ToArray())
            {
                var l = kv.Value;
                if (l.pending is var (h, n, t)) { l.pending = null; Enter(l, h, n, t, kv.Key); }
                else l.time += deltaTime * speed;
                var st = m_controller?.Find(l.hash);
                if (st != null) foreach (var b in st.behaviours.ToArray()) Own(st, b).OnStateUpdate(this, GetCurrentAnimatorStateInfo(kv.Key), kv.Key);
            }
        }
        /// <summary>
        /// AnimatePhysics and Normal both advance with the frame's delta, and cullingMode is not
        /// consulted; Unity steps AnimatePhysics with the physics update.
        /// </summary>
        void ITicking.Tick(float deltaTime) => Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : deltaTime);
    }
}
