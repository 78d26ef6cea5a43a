/*
 * Gives MonoBehaviour types a lazy singleton. Instance first looks for an existing object of type
 * T and otherwise creates a GameObject named after the type, attaches T and keeps it across scene
 * loads. The result is cached in a static field that is separate for each closed generic type.
 * After OnApplicationQuit, the getter returns null.
 */
using UnityEngine;

namespace manager
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;
        public static T Instance
        {
            get
            {
                // Once the application quits, Instance returns null, so nothing is created during
                // shutdown.
                if (applicationIsQuitting)
                {
                    return null;
                }
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));
                    if (_instance == null)
                    {
                        var go = new GameObject(typeof(T).ToString());
                        _instance = go.AddComponent<T>();
                        // Only the created object is made persistent; a found one is not.
                        DontDestroyOnLoad(go);
                    }
                }
                return _instance;
            }
        }

        static bool applicationIsQuitting;
        public void OnApplicationQuit()
        {
            applicationIsQuitting = true;
        }
    }
}
