using System;
using UnityEngine;

public abstract class SingletonBehaviour<T>: MonoBehaviour
    where T: SingletonBehaviour<T>
{
    public static T Instance { get; private set; } = null;

    /// <summary>
    /// A second instance throws here, so its AwakeInternal never runs.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            throw new InvalidOperationException();
        }
        Instance = this as T;
        AwakeInternal();
    }

    void Start()
    {
        StartInternal();
    }

    /// <summary>
    /// Instance is cleared after OnDestroyInternal, so it is still set during cleanup. A rejected
    /// second instance neither cleans up nor clears it.
    /// </summary>
    void OnDestroy()
    {
        if (Instance != this)
        {
            return;
        }
        OnDestroyInternal();
        Instance = null;
    }

    protected abstract void AwakeInternal();
    protected abstract void StartInternal();
    protected abstract void OnDestroyInternal();
}
