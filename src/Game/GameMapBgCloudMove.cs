/*
 * Scrolls each cloud rightward every frame at its own speed in local units per second, taken from
 * the entry with the same index in m_speeds. A cloud that passes the right bound moves back to the
 * mirrored left bound. m_speeds needs at least as many entries as m_clouds.
 */
using TabTale;
using UnityEngine;

namespace Game
{
    public class GameMapBgCloudMove : GameView
    {

        [SerializeField]
        GameObject[] m_clouds;

        [SerializeField]
        float[] m_speeds;

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // Half the screen width, used as the wrap bound in the clouds' local x.
            float right = Screen.width * 0.5f;
            for (int i = 0; i < m_clouds.Length; i++)
            {
                m_clouds[i].transform.localPosition += new Vector3(m_speeds[i] * Time.deltaTime, 0 , 0);
                var rt = m_clouds[i].GetComponent<RectTransform>();
                // Example: a 1000-pixel-wide screen and a cloud 200 wide wrap once x passes 600,
                // and the cloud moves to x = -600.
                if (m_clouds[i].transform.localPosition.x > right + rt.GetWidth() * 0.5f)
                {
                    m_clouds[i].transform.localPosition = new Vector3(-(right + rt.GetWidth() * 0.5f), m_clouds[i].transform.localPosition.y, 0);
                }
            }
        }
    }
}
