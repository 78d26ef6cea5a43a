/*
 * Registers this GameObject once with PrefabManager.Instance: at Start if it has a Light,
 * otherwise the first time it becomes visible to a camera; the added flag blocks a second Add.
 */
using UnityEngine;

public class PrefabHelper : MonoBehaviour
{

    bool added = false;

    void Start()
    {
        if (GetComponent<Light>() != null) {
            // With no manager yet, added stays false, so OnBecameVisible can still register this
            // object later.
            if (PrefabManager.Instance == null) {
                return;
            }
            PrefabManager.Instance.Add(gameObject);
            added = true;
        }
    }

    void Update()
    {
        
    }

    void OnBecameVisible() {
        if (added) {
            return;
        }
        if (PrefabManager.Instance == null) {
            return;
        }
        PrefabManager.Instance.Add(gameObject);
        added = true;
    }
}
