/*
 * Lazy singleton accessor. The first Instance read searches the loaded scenes for a T and, if none
 * is found, adds a new T to an empty GameObject. Each closed type T has its own cached static
 * field.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : Component
{

    private static T _instance;
    private static readonly object _lock = new object();



    ///
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    _instance = FindObjectOfType<T>();

                    if (_instance == null)
                    {
                        GameObject g = new GameObject();
                        _instance = g.AddComponent<T>();
                    }
                }
            }
            return _instance;
        }
    }//Instance----




}//class----
