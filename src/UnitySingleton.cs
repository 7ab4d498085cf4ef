/*
 * Gives one shared component of type T. On first access it reuses an existing object of type T
 * found in the scene, or else creates a GameObject named after T and adds T to it; the result is
 * then cached.
 */
using UnityEngine;
using TabTale;

/// <summary>
/// MONO 单例
/// </summary>
public class UnitySingleton<T> : TabTale.GameView where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    GameObject gameObject = new GameObject();
                    gameObject.name = typeof(T).Name;
                    _instance = gameObject.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
