using System.Collections.Generic;
using UnityEngine;

/// <summary>Marks the spots still to treat: mark i (m_Marks) shows while spot i is not in the finished list.</summary>
public class SpaGuide : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_Marks = new GameObject[0];

    public void InitState(List<int> finished)
    {
        for (int i = 0; i < m_Marks.Length; i++)
        {
            if (m_Marks[i] != null)
            {
                m_Marks[i].SetActive(finished == null || !finished.Contains(i));
            }
        }
    }
}
