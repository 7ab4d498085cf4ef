using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A sparkle played over a skinned mesh when a dress item goes on: it lives on the mesh's object
	/// for its duration and then removes itself. Particles are not drawn by the stand-in.
	/// </summary>
	public class TallenorSkinnedMeshEffect : MonoBehaviour
	{
		public float particleSizeMin = 0.02f;
		public float particleSizeMax = 0.04f;
		public float duration = 1f;

		public SkinnedMeshRenderer Target { get; private set; }

		float m_Time;

		public static TallenorSkinnedMeshEffect Create(SkinnedMeshRenderer target)
		{
			TallenorSkinnedMeshEffect effect = target.gameObject.AddComponent<TallenorSkinnedMeshEffect>();
			effect.Target = target;
			return effect;
		}

		void Update()
		{
			m_Time += Time.deltaTime;
			if (m_Time >= duration)
			{
				Destroy(this);
			}
		}
	}
}
