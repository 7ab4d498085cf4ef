// Stand-in for Unity's legacy UnityEngine.Animation and AnimationState (stubs/UnityEngine): clips by name, play state and time over the frame clock; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        // The clips and their names are kept (and copied by Instantiate); play states are made from them per component.
        List<string> m_Names = new List<string>();
        List<AnimationClip> m_Clips = new List<AnimationClip>();
        [System.NonSerialized] Dictionary<string, AnimationState> m_StateMap = new Dictionary<string, AnimationState>();
        AnimationClip m_Clip;

        Dictionary<string, AnimationState>.ValueCollection States { get { for (int i = 0; i < m_Names.Count; i++) State(m_Names[i]); return m_StateMap.Values; } }
        AnimationState State(string name)
        {
            if (m_StateMap.TryGetValue(name, out var s)) return s;
            int i = m_Names.IndexOf(name);
            if (i < 0) return null;
            return m_StateMap[name] = new AnimationState(this, m_Clips[i], name);
        }

        /// <summary>The default clip, which Play() plays; setting it adds it under its name.</summary>
        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && !m_Names.Contains(value.name)) AddClip(value, value.name); } }
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] { get { return State(name); } }
        public void AddClip(AnimationClip clip, string newName)
        {
            int i = m_Names.IndexOf(newName);
            if (i >= 0) m_Clips[i] = clip; else { m_Names.Add(newName); m_Clips.Add(clip); }
            m_StateMap.Remove(newName);
        }
        public AnimationClip GetClip(string name) { int i = m_Names.IndexOf(name); return i >= 0 ? m_Clips[i] : null; }
        public int GetClipCount() { return m_Names.Count; }

        public bool isPlaying { get { foreach (var s in States) if (s.playing) return true; return false; } }
        public bool IsPlaying(string name) { var s = this[name]; return s != null && s.playing; }

        public bool Play() { return m_Clip != null && Play(m_Clip.name); }

        /// <summary>Plays the named clip from its start and stops the others; false (and nothing plays) when there is no clip of that name.</summary>
        public bool Play(string animation)
        {
            var st = this[animation];
            if (st == null) { Debug.LogWarning("The AnimationClip '" + animation + "' used by the Animation component '" + name + "' is not found."); return false; }
            foreach (var s in States) if (s != st) s.enabled = false;
            st.time = 0f;
            st.enabled = true;
            return true;
        }

        /// <summary>With nothing blended, a cross-fade is a play.</summary>
        public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }

        public void Stop() { foreach (var s in States) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
    }

    public class AnimationState
    {
        readonly Animation m_Owner;
        bool m_Enabled;
        float m_Time, m_SetAt;

        internal AnimationState(Animation owner, AnimationClip clip, string name) { m_Owner = owner; this.clip = clip; this.name = name; }

        public AnimationClip clip { get; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public float length { get { return clip != null ? clip.length : 0f; } }
        /// <summary>The state's wrap mode, else the clip's, else the component's.</summary>
        public WrapMode wrapMode { get { return m_Wrap != WrapMode.Default ? m_Wrap : clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : m_Owner.wrapMode; } set { m_Wrap = value; } }
        WrapMode m_Wrap;

        public bool enabled { get { return m_Enabled; } set { if (value == m_Enabled) return; m_Time = time; m_SetAt = Time.time; m_Enabled = value; } }

        /// <summary>Seconds into the clip; it runs on while enabled, at speed.</summary>
        public float time { get { return m_Enabled ? m_Time + (Time.time - m_SetAt) * speed : m_Time; } set { m_Time = value; m_SetAt = Time.time; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }

        /// <summary>Enabled, and for a Once/Default clip not yet at its end (which also stops it).</summary>
        internal bool playing
        {
            get
            {
                if (!m_Enabled) return false;
                var w = wrapMode;
                if ((w == WrapMode.Once || w == WrapMode.Default) && (speed >= 0f ? time >= length : time <= 0f)) { m_Enabled = false; m_Time = 0f; return false; }
                return true;
            }
        }
    }
}
