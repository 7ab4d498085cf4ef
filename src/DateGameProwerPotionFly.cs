/*
 * Spawns a potion effect at a local position and flies it to a target transform. PlayAnim starts
 * the trail particles, shrinks the potion to half size and moves the whole object over one second.
 * On arrival it plays the burst particles, hides the potion, runs the caller's callback and
 * destroys itself one second later.
 */
using System;
using UnityEngine;
using ZenmeNia;
using strange.extensions.mediation.impl;
using Game;
using UnityEngine.UI;

public class DateGameProwerPotionFly : TabTale.GameView
{
    #region Extenel Data
    [SerializeField]
    private GameObject m_PowerPotion;
    [SerializeField]
    private ParticleSystem m_ParticleSystem001;
    [SerializeField]
    private ParticleSystem m_ParticleSystem002;
   
    public static DateGameProwerPotionFly Create(Transform pParent,Vector2 pLocalPosition,Transform pTarget)
    {
        var item = CocoLoad.Instantiate<DateGameProwerPotionFly>("LovePotionEffect", pParent, CocoLoad.TransStayOption.Non);
        item.transform.localPosition = pLocalPosition;
        item.targetTransform = pTarget;
        return item;
    }

    public Transform targetTransform
    {
        get;
        set;
    }

    #endregion

    #region Interface
    public void PlayAnim(Action pAction)
    {
        m_ParticleSystem001.Play();
        LeanTween.scale(m_PowerPotion, Vector3.one*0.5f,1);
        LeanTween.move(gameObject, targetTransform, 1).setOnComplete(
            () =>
            {
                m_ParticleSystem002.Play();
                m_PowerPotion.SetActive(false);
                pAction();
                GameObject.Destroy(gameObject,1f);
            });
    }

    #endregion
}
