/*
 * Hides the serialized door object; DateGameObserverBoyCabinet calls this during InitInfos.
 */
using UnityEngine;

public class DateGameStoryDoorControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Door;

    public void HideDoor()
    {
        m_Door.SetActive(false);
    }
}
