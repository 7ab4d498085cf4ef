using UnityEngine;

/// <summary>
/// Tutorial hints: a finger moving from one place to another (ShowFinger) and a hand tapping on a
/// place (ShowHandClick). The finger and hand are the objects set here (empty children made when
/// none are set).
/// </summary>
public class CCGuideManager : MonoBehaviour
{
	[SerializeField]
	GameObject m_Finger;

	[SerializeField]
	GameObject m_HandClick;

	[SerializeField]
	float m_MoveTime = 1f;

	Vector3 m_From;
	Vector3 m_To;
	bool m_Loop;

	/// <summary>Moves the finger from one world position to the other, over and over when loop.</summary>
	public void ShowFinger(Vector3 from, Vector3 to, bool loop)
	{
		m_From = from;
		m_To = to;
		m_Loop = loop;
		GameObject finger = Get(ref m_Finger, "finger");
		finger.SetActive(true);
		MoveFinger();
	}

	void MoveFinger()
	{
		if (m_Finger == null)
			return;
		LeanTween.cancel(m_Finger);
		m_Finger.transform.position = m_From;
		LeanTween.move(m_Finger, m_To, m_MoveTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
		{
			if (m_Loop)
				MoveFinger();
			else
				m_Finger.SetActive(false);
		});
	}

	/// <summary>Shows the hand tapping at the world position.</summary>
	public void ShowHandClick(Vector3 position)
	{
		GameObject hand = Get(ref m_HandClick, "hand_click");
		LeanTween.cancel(hand);
		hand.SetActive(true);
		hand.transform.position = position;
		hand.transform.localScale = Vector3.one;
		LeanTween.scale(hand, Vector3.one * 0.8f, 0.4f).setLoopPingPong();
	}

	public void HideHandClick()
	{
		Hide(m_HandClick);
	}

	/// <summary>Hides every hint.</summary>
	public void Stop()
	{
		Hide(m_Finger);
		Hide(m_HandClick);
	}

	static void Hide(GameObject go)
	{
		if (go == null)
			return;
		LeanTween.cancel(go);
		go.SetActive(false);
	}

	GameObject Get(ref GameObject go, string name)
	{
		if (go == null)
		{
			go = new GameObject(name);
			go.transform.SetParent(transform, false);
		}
		return go;
	}
}
