using UnityEngine;

namespace ZenmeNia
{
	/// <summary>While enabled, the object's scale swings between its scale and m_To times it, m_Duration each way.</summary>
	public class CocoTweenScale : MonoBehaviour
	{
		[SerializeField]
		float m_To = 1.1f;

		[SerializeField]
		float m_Duration = 0.6f;

		Vector3 m_BaseScale;
		float m_Time;

		void OnEnable()
		{
			m_BaseScale = transform.localScale;
			m_Time = 0;
		}

		void Update()
		{
			m_Time += Time.deltaTime;
			float t = Mathf.PingPong(m_Time / m_Duration, 1f);
			transform.localScale = m_BaseScale * Mathf.Lerp(1f, m_To, t);
		}

		void OnDisable()
		{
			transform.localScale = m_BaseScale;
		}
	}
}
