using UnityEngine;

/// <summary>
/// A camera rig with its own animation (one clip per pose of the role it films): while it plays,
/// the main camera follows the rig's animated camera point (m_CameraPoint, or the rig itself).
/// </summary>
public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private Transform m_CameraPoint;

    private Animator m_Animator;
    private bool m_Playing;

    void Awake()
    {
        m_Animator = GetComponentInChildren<Animator>();
        if (m_CameraPoint == null)
        {
            m_CameraPoint = transform;
        }
    }

    /// <summary>Plays the rig's clip from the given point of it (0 = its start).</summary>
    public void Play(string animName, float normalizedTime = 0f)
    {
        m_Playing = true;
        if (m_Animator != null)
        {
            m_Animator.enabled = true;
            m_Animator.Play(animName, 0, normalizedTime);
        }
    }

    public void Stop()
    {
        m_Playing = false;
        if (m_Animator != null)
        {
            m_Animator.enabled = false;
        }
    }

    void LateUpdate()
    {
        Camera camera = Camera.main;
        if (!m_Playing || camera == null)
        {
            return;
        }
        camera.transform.position = m_CameraPoint.position;
        camera.transform.rotation = m_CameraPoint.rotation;
    }
}
