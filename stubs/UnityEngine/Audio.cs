// Stand-in for the Unity engine's AudioSource, AudioClip and AudioListener (stubs/UnityEngine): nothing is heard; the play state and time are kept.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; } = 1;
        public int samples => (int)(length * frequency);
        public int frequency { get; internal set; } = 44100;
        public int channels { get; internal set; } = 2;
        public bool LoadAudioData() => true;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, length = (float)lengthSamples / frequency, channels = channels, frequency = frequency };
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour, ITicking
    {
        bool playing, paused;
        float m_time;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public bool ignoreListenerPause { get; set; }
        public bool isPlaying => playing && !paused;
        public float time { get => m_time; set => m_time = value; }
        public void Play() { if (clip == null) return; playing = true; paused = false; m_time = 0; }
        public void Play(ulong delay) => Play();
        /// <summary>
        /// The delay is ignored and playback starts at once; Unity waits delay seconds first.
        /// </summary>
        public void PlayDelayed(float delay) => Play();
        /// <summary>
        /// Does nothing here; Unity plays the clip alongside whatever the source already plays.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { playing = false; paused = false; m_time = 0; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() => paused = false;
        /// <summary>
        /// Creates nothing here; Unity spawns a temporary object that plays the clip at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
        void ITicking.Tick(float dt)
        {
            if (!isPlaying || clip == null) return;
            m_time += dt * Math.Abs(pitch);
            if (m_time >= clip.length) { if (loop) m_time %= clip.length; else { playing = false; m_time = 0; } }
        }
    }
}
