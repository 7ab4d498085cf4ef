using System.Collections.Generic;
using Game;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Plays sounds (AudioClips from Resources) through AudioSources: one-shot and looping sounds on a
	/// kept "CocoAudio" object, sounds on a target object, and one background music. Ids are turned
	/// into paths by the bound ITallenorAudioData. Sources are muted while the sound is off (IsOn) or
	/// all is muted (MuteAll).
	/// </summary>
	public static class CocoAudio
	{
		static GameObject s_Root;
		static AudioSource s_Music;
		static readonly List<AudioSource> s_Sounds = new List<AudioSource>();
		static bool s_Muted;

		/// <summary>Whether sound is on (the player's setting).</summary>
		public static bool IsOn { get; set; } = true;

		#region Sounds

		public static AudioSource PlaySound(CocoAudioID id, bool loop = false)
		{
			return PlaySound(GetPath(id), loop);
		}

		public static AudioSource PlaySound(string path, bool loop = false)
		{
			AudioClip clip = LoadClip(path);
			if (clip == null)
				return null;
			AudioSource source = null;
			foreach (AudioSource s in s_Sounds)
			{
				if (s != null && !s.isPlaying)
				{
					source = s;
					break;
				}
			}
			if (source == null)
			{
				source = Root.AddComponent<AudioSource>();
				s_Sounds.Add(source);
			}
			return Play(source, clip, loop);
		}

		/// <summary>Plays on an AudioSource of the target (added when it has none).</summary>
		public static AudioSource PlayOnTarget(GameObject target, string path, bool isLoop = false)
		{
			AudioClip clip = LoadClip(path);
			if (target == null || clip == null)
				return null;
			AudioSource source = target.GetComponent<AudioSource>();
			if (source == null)
				source = target.AddComponent<AudioSource>();
			return Play(source, clip, isLoop);
		}

		public static AudioSource PlayOnTarget(GameObject target, CocoAudioID id, bool isLoop = false)
		{
			return PlayOnTarget(target, GetPath(id), isLoop);
		}

		public static void StopOnTarget(GameObject target)
		{
			if (target == null)
				return;
			foreach (AudioSource source in target.GetComponents<AudioSource>())
				source.Stop();
		}

		#endregion

		#region Music

		public static void PlayBgMusic(CocoAudioID id)
		{
			AudioClip clip = LoadClip(GetPath(id));
			if (clip == null)
				return;
			if (s_Music == null)
				s_Music = Root.AddComponent<AudioSource>();
			if (s_Music.clip == clip && s_Music.isPlaying)
				return;
			Play(s_Music, clip, true);
		}

		public static void StopBgMusic()
		{
			if (s_Music != null)
				s_Music.Stop();
		}

		#endregion

		/// <summary>Stops the music and every sound played here.</summary>
		public static void StopAll()
		{
			StopBgMusic();
			foreach (AudioSource source in s_Sounds)
			{
				if (source != null)
					source.Stop();
			}
		}

		public static void MuteAll(bool mute)
		{
			s_Muted = mute;
			if (s_Music != null)
				s_Music.mute = Muted;
			foreach (AudioSource source in s_Sounds)
			{
				if (source != null)
					source.mute = Muted;
			}
		}

		#region Helpers

		static bool Muted
		{
			get { return s_Muted || !IsOn; }
		}

		static GameObject Root
		{
			get
			{
				if (s_Root == null)
				{
					s_Root = new GameObject("CocoAudio");
					Object.DontDestroyOnLoad(s_Root);
					s_Sounds.Clear();
					s_Music = null;
				}
				return s_Root;
			}
		}

		static AudioSource Play(AudioSource source, AudioClip clip, bool loop)
		{
			source.clip = clip;
			source.loop = loop;
			source.mute = Muted;
			source.Play();
			return source;
		}

		static string GetPath(CocoAudioID id)
		{
			if (id == CocoAudioID.None || CocoRoot.injectionBinder == null)
				return null;
			ITallenorAudioData data = CocoRoot.GetInstance<ITallenorAudioData>();
			return data == null ? null : data.GetAudioPath(id);
		}

		static AudioClip LoadClip(string path)
		{
			return string.IsNullOrEmpty(path) ? null : Resources.Load<AudioClip>(path);
		}

		#endregion
	}
}
