/*
 * Lazy singleton base. Instance returns a cached object of type T, or finds one in the scene, or
 * creates a new GameObject carrying T.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T: MonoBehaviour {
    private static T _instance;
    
    private static bool applicationIsQuitting = false;

    /// <summary>
    /// Once the application quits, this returns null for the rest of the run.
    /// </summary>
    public static T Instance {
        get {
            if (applicationIsQuitting) {
                return null;
            }

            if (_instance == null) {
                // FindObjectOfType skips inactive objects, so an inactive T in the scene is not
                // found and a new one is created.
                _instance = (T)FindObjectOfType (typeof(T));
                if (_instance == null) {
                    GameObject singleton = new GameObject (typeof(T).ToString ());
                    _instance = singleton.AddComponent<T> ();
					// Only a created instance persists across scene loads. One found in the scene
					// can be destroyed with its scene; the cached reference then compares equal to
					// null, and the next access searches again.
					DontDestroyOnLoad (singleton);
                }
            }
            
            return _instance;
        }
    }
    
    public void OnApplicationQuit () {
        applicationIsQuitting = true;
    }
}
