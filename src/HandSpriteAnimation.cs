/*
 * Plays a frame-by-frame sprite animation on this object's Image from a coroutine. It starts on
 * enable when autoPlayOnActive is set and resets to the first sprite on disable. After the third
 * sprite's frame time, the circle object is made opaque and reset to scale 1, then grows to twice
 * its size while fading out over half a second. The sequence loops forever when loop is set;
 * otherwise it wraps playCount times and then calls m_endAction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class HandSpriteAnimation : MonoBehaviour
{
	public Sprite[] m_Sprites;
    [SerializeField]
    private int StartFarme=0;
	public System.Action m_endAction;
    [SerializeField]
    private GameObject cilcle;
    private float totle = 0;
	public float timeDuration = 0.1f;
    [SerializeField]
    private bool autoPlayOnActive = true;

	[SerializeField]
	public bool loop = true;
	[SerializeField]
	public int playCount = 2;


	void OnEnable()
	{
		if (autoPlayOnActive)
		{
			Play ();
		}
	}

	void OnDisable()
	{
		Stop ();
	}

	public void Play()
	{
		Transform parent = this.gameObject.transform.parent;
		// Coroutines only start on an active object, so Play does nothing while the parent, or
		// this object when it has no parent, is inactive in the hierarchy.
		if ((parent != null && parent.gameObject.activeInHierarchy) || (parent == null && this.gameObject.activeInHierarchy))
		{
			StartCoroutine (play ());
		}
	}

	public void Stop()
	{
		StopAllCoroutines ();

		if (m_Sprites != null && m_Sprites.Length > 0) 
		{
			this.transform.GetComponent<Image> ().sprite = m_Sprites [0];
		}
	}

	IEnumerator play()
	{
		int i = StartFarme;
        while (i < m_Sprites.Length) 
		{
			(this.transform).GetComponent<Image> ().sprite = m_Sprites [i];
            i++;
			yield return new WaitForSeconds (timeDuration);
            totle += timeDuration;
            if (i== 3)
            {
                cilcle.GetComponentInChildren<Image>().SetAlpha(1);
                cilcle.transform.localScale = Vector3.one;
                LeanTween.scale(cilcle, Vector3.one * 2, 0.5f);
                LeanTween.alpha(cilcle.GetComponent<RectTransform>(), 0, 0.5f);
            }
            if (loop || playCount > 0) 
			{
				// With loop off and playCount 2, the end of the sprites wraps twice (playCount
				// becomes 1, then 0), so three passes play before the while loop exits and
				// m_endAction runs.
				if (i >= m_Sprites.Length) 
				{
					i = 0;
					playCount--;
                    totle = 0;
                }
			}
		}
		if (!loop && playCount <= 0 && m_endAction!=null) 
		{
			m_endAction ();
		}
	}

}
