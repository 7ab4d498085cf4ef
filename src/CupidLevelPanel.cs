using UnityEngine;
using ZenmeNia;

/// <summary>
/// The map's cupid level road: one node per level (m_LevelNodes, level 1 first). Show marks the
/// levels reached (each node's "Reached" child); level-up effects fly to a level's node.
/// </summary>
public class CupidLevelPanel : MonoBehaviour
{
    [SerializeField]
    private Transform[] m_LevelNodes = new Transform[0];

    public void Show()
    {
        int level = CocoRoot.GetInstance<Game.GameRecordStateModel>().CupidLevel;
        for (int i = 0; i < m_LevelNodes.Length; i++)
        {
            Transform reached = m_LevelNodes[i] != null ? m_LevelNodes[i].Find("Reached") : null;
            if (reached != null)
            {
                reached.gameObject.SetActive(i < level);
            }
        }
    }

    /// <summary>The level's node; levels past the road give its last node, none gives null.</summary>
    public Transform GetNodeByCupidLevel(int level)
    {
        if (m_LevelNodes.Length == 0)
        {
            return null;
        }
        return m_LevelNodes[Mathf.Clamp(level - 1, 0, m_LevelNodes.Length - 1)];
    }
}
