// Stand-in for the publisher SDK's StateModel<T> (TabTale): state kept in _data and saved as JSON in PlayerPrefs.
using System;
using UnityEngine;

namespace TabTale
{
    /// <summary>
    /// Holds one T. It is loaded on construction from PlayerPrefs under T's GetStateName() (a fresh T when
    /// nothing is saved or the saved text does not read), and Save() writes it back there as JSON
    /// (see StateJson for what is written).
    /// </summary>
    public abstract class StateModel<T> where T : class, IStateData, new()
    {
        protected T _data;

        protected StateModel()
        {
            string key = new T().GetStateName();
            string json = PlayerPrefs.GetString(key, null);
            if (!string.IsNullOrEmpty(json))
            {
                try { _data = StateJson.Read<T>(json); }
                catch (Exception e) { Debug.LogWarning("StateModel: saved state '" + key + "' does not read, starting fresh: " + e.Message); }
            }
            if (_data == null) _data = new T();
        }

        public void Save()
        {
            PlayerPrefs.SetString(_data.GetStateName(), StateJson.Write(_data));
            PlayerPrefs.Save();
        }
    }
}
