/*
 * Lets callers start the particle system assigned in the inspector through its one public method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TabTale;
using ZenmeNia;
using Game;

public class DateGameProwerPotionReplayEffect : GameView {

    [SerializeField]
    public ParticleSystem m_PotionReplayEffect;

	public void PlayEffect()
    {
        m_PotionReplayEffect.Play();
    }
}
