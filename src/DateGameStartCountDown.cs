/*
 * Plays a start countdown by showing each configured item in array order for one second. Each item
 * pops from double size to normal with a click sound and is hidden before the next one appears.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;
using strange.extensions.mediation.impl;
using Game;
using UnityEngine.UI;
using TabTale.Plugins.Ads;

using System.Collections;

public class DateGameStartCountDown : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_CountDownItems;
    private float _Time = 1;

    /// <summary>
    /// Run with StartCoroutine; it finishes once the last item has been hidden.
    /// </summary>
    public IEnumerator Anim()
    {
        foreach (var item in m_CountDownItems)
        {
            item.transform.localScale = Vector3.one * 2f;
            item.SetActive(true);
            CocoAudio.PlaySound("sound_effect/button_click_20", false);
            LeanTween.scale(item, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutQuad);
            yield return new WaitForSeconds(_Time);
            item.SetActive(false);
        }

    }
}
