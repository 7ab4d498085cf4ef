using System.Collections.Generic;
using Game;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A table of sounds: each audio id has one or more clip paths (under Resources). The game fills it
	/// in InitAudioDatas, which the constructor runs.
	/// </summary>
	public class CocoAudioBaseData : ITallenorAudioData
	{
		readonly Dictionary<CocoAudioID, string[]> m_AudioPaths = new Dictionary<CocoAudioID, string[]>();

		public CocoAudioBaseData()
		{
			InitAudioDatas();
		}

		public virtual void InitAudioDatas()
		{
		}

		protected void AddAudioData(CocoAudioID id, string[] paths)
		{
			m_AudioPaths[id] = paths;
		}

		public string GetAudioPath(CocoAudioID id)
		{
			string[] paths;
			if (!m_AudioPaths.TryGetValue(id, out paths) || paths == null || paths.Length == 0)
				return null;
			return paths[Random.Range(0, paths.Length)];
		}
	}
}
