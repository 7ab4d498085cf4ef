using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A role's ground shadow, on its own child object so it can be hidden alone. Once following, it
	/// keeps under the role's root bone each frame at a fixed world height.
	/// </summary>
	public class CocoRoleShadow : MonoBehaviour
	{
		/// <summary>How dark the shadow is, 1 by default.</summary>
		public float ShadowStrength { get; set; } = 1f;

		/// <summary>What the shadow follows: the role's root bone.</summary>
		public Transform Target { get; set; }

		bool m_Follow;
		float m_FreezeY;

		/// <summary>Follows the target on x and z and stays at world height y.</summary>
		public void EnableFollowFreezeY(float y = 0f)
		{
			m_Follow = true;
			m_FreezeY = y;
			Follow();
		}

		void LateUpdate()
		{
			Follow();
		}

		void Follow()
		{
			if (!m_Follow || Target == null)
			{
				return;
			}
			Vector3 position = Target.position;
			position.y = m_FreezeY;
			transform.position = position;
		}
	}
}
