using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// Items and categories unlocked for a while by a watched rewarded video (by lock key); they lock
    /// again when the temporary unlocks are cleared on leaving a scene.
    /// </summary>
    public class ButtonStateData
    {
        static ButtonStateData _instance;

        public static ButtonStateData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ButtonStateData();
                }
                return _instance;
            }
        }

        private readonly HashSet<string> m_Released = new HashSet<string>();

        public bool IsReleased(string key)
        {
            return m_Released.Contains(key);
        }

        public void SetReleased(string key)
        {
            m_Released.Add(key);
        }

        public void Clear()
        {
            m_Released.Clear();
        }
    }
}
