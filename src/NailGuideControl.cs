using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// The nail salon's guide marks: a mark (copy of m_GuideMark) over each place an item of the chosen
/// category can go (each finger's nail or ring bone, the wrist for bracelets), placed on the UI from
/// the colliders of the hand; and the guide positions the hint hand points at.
/// </summary>
public class NailGuideControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GuideMark;

    private NailColliderControl m_Colliders;
    private readonly List<GameObject> m_Marks = new List<GameObject>();
    private Vector3 m_AccessoryPos;

    public void InitGuide(NailColliderControl colliders)
    {
        m_Colliders = colliders;
        ClearMarks();
    }

    /// <summary>Marks every place of the category on the hand.</summary>
    public void ShowGuide(NailCategory category)
    {
        ClearMarks();
        if (m_Colliders == null || m_GuideMark == null)
        {
            return;
        }
        foreach (NailItemTag tag in m_Colliders.GetColliderList(category))
        {
            GameObject mark = Instantiate(m_GuideMark, m_GuideMark.transform.parent);
            mark.transform.position = CCTool.GetSceneToUIWorldPos(tag.transform.position);
            mark.SetActive(true);
            m_Marks.Add(mark);
        }
    }

    public void HideGuide(NailCategory category)
    {
        ClearMarks();
    }

    /// <summary>Marks the fingers, to pick one.</summary>
    public void ShowStateGuide()
    {
        ShowGuide(NailCategory.Shape);
    }

    public void Stop()
    {
        ClearMarks();
    }

    /// <summary>Takes the wrist's place on the UI (once the camera shows the whole hand).</summary>
    public void InitAccessoryPosition()
    {
        if (m_Colliders != null && m_Colliders.AccessoryTransform != null)
        {
            m_AccessoryPos = CCTool.GetSceneToUIWorldPos(m_Colliders.AccessoryTransform.position);
        }
    }

    /// <summary>
    /// Where an item of the category goes on the UI: the wrist for bracelets, otherwise the given
    /// finger (1 to 5), or the middle finger when none is chosen (-1).
    /// </summary>
    public Vector3 GetGuidePos(NailCategory category, int finger)
    {
        if (category == NailCategory.Bracelets)
        {
            return m_AccessoryPos;
        }
        NailItemTag tag = m_Colliders == null ? null : m_Colliders.GetColliderTag(category, finger == -1 ? 3 : finger);
        return tag == null ? transform.position : CCTool.GetSceneToUIWorldPos(tag.transform.position);
    }

    private void ClearMarks()
    {
        foreach (GameObject mark in m_Marks)
        {
            Destroy(mark);
        }
        m_Marks.Clear();
    }
}
