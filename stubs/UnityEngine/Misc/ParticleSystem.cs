// Stand-in for Unity's UnityEngine.ParticleSystem (stubs/UnityEngine): play state over the frame clock; no particles are simulated, so no collisions happen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>The main module's duration and looping (a looping system plays until stopped).</summary>
        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
            public bool loop { get { return m_System.m_Loop; } set { m_System.m_Loop = value; } }
        }

        float m_Duration = 5f;
        bool m_Loop = true;
        bool m_Playing;
        float m_StartedAt;

        public MainModule main { get { return new MainModule(this); } }

        /// <summary>Seconds since it was played.</summary>
        public float time { get { return m_Playing ? Time.time - m_StartedAt : 0f; } }
        public bool isPlaying { get { return m_Playing && (m_Loop || time < m_Duration); } }
        public bool isStopped { get { return !isPlaying; } }

        List<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? new List<ParticleSystem>(GetComponentsInChildren<ParticleSystem>()) : new List<ParticleSystem> { this };
        }

        /// <summary>Starts this system and, by default, those below it (a playing one goes on); a system on an inactive object does not start.</summary>
        public void Play(bool withChildren = true)
        {
            foreach (var ps in Systems(withChildren))
                if (ps.gameObject.activeInHierarchy && !ps.isPlaying) { ps.m_Playing = true; ps.m_StartedAt = Time.time; }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (var ps in Systems(withChildren)) ps.m_Playing = false;
        }

        /// <summary>Whether it (or, by default, one below it) still plays; with no particles simulated none outlive a stop.</summary>
        public bool IsAlive(bool withChildren = true)
        {
            foreach (var ps in Systems(withChildren)) if (ps.isPlaying) return true;
            return false;
        }

        // No particle is simulated, so none collides: there are never collision events.
        public int GetSafeCollisionEventSize() { return 0; }
        public int GetCollisionEvents(GameObject go, ParticleCollisionEvent[] collisionEvents) { return 0; }
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection { get; set; }
        public Vector3 normal { get; set; }
    }
}
