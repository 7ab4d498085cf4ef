using UnityEngine;
using ZenmeNia;

/// <summary>The spa's particle effects (the steamer's steam), reachable through SpaData.Particle.</summary>
public class SpaParticleControl : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem m_Steam;

    void Awake()
    {
        SpaData.Instance.m_Particle = this;
    }

    /// <summary>Steam at the screen point (the steamer's nozzle).</summary>
    public void ShowSteam(Vector3 screenPos)
    {
        if (m_Steam == null)
        {
            return;
        }
        m_Steam.transform.position = CCTool.GetScreenToUIWorldPos(screenPos);
        if (!m_Steam.isPlaying)
        {
            m_Steam.Play();
        }
    }

    public void HideSteam()
    {
        if (m_Steam != null)
        {
            m_Steam.Stop();
        }
    }
}
