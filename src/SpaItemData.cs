using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spots a spa tool has to treat (face texture coordinates) and which of them are done
/// (m_FinishedData, by index).
/// </summary>
public class SpaItemData
{
    private const float Reach = 0.05f;

    public Vector2[] m_Positions;
    public List<int> m_FinishedData = new List<int>();

    public SpaItemData(Vector2[] positions)
    {
        m_Positions = positions;
    }

    public void Clear()
    {
        m_FinishedData.Clear();
    }

    /// <summary>Marks the spots the tool at uv reaches; true when one was newly done.</summary>
    public bool Check(Vector2 uv)
    {
        bool done = false;
        for (int i = 0; i < m_Positions.Length; i++)
        {
            if (!m_FinishedData.Contains(i) && (m_Positions[i] - uv).magnitude < Reach)
            {
                m_FinishedData.Add(i);
                done = true;
            }
        }
        return done;
    }

    public bool IsFinished
    {
        get { return m_FinishedData.Count >= m_Positions.Length; }
    }
}
