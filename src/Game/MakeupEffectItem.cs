using UnityEngine;

namespace Game
{
    /// <summary>A makeup sparkle effect for one camera view (eyes, face, brows): Play restarts its particles.</summary>
    public class MakeupEffectItem : MonoBehaviour
    {
        public MakeupEffectState state;

        public void Play()
        {
            gameObject.SetActive(true);
            foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
            {
                particle.Stop();
                particle.Play();
            }
        }
    }
}
