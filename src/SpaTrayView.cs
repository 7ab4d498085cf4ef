using System;
using UnityEngine;

/// <summary>The tray the used nose strip is put on: its icon slots (m_IconPos) and showing or hiding it.</summary>
public class SpaTrayView : MonoBehaviour
{
    [SerializeField]
    private Transform[] m_IconPos = new Transform[0];

    public void Show(Action onShown)
    {
        gameObject.SetActive(true);
        if (onShown != null)
        {
            onShown();
        }
    }

    public void Hide(Action onHidden)
    {
        gameObject.SetActive(false);
        if (onHidden != null)
        {
            onHidden();
        }
    }

    /// <summary>Icon slot index; the tray itself when it has no such slot.</summary>
    public Transform GetIconPosTrans(int index)
    {
        return index >= 0 && index < m_IconPos.Length && m_IconPos[index] != null ? m_IconPos[index] : transform;
    }
}
