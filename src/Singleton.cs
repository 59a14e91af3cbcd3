/*
 * Records application quit in one static flag shared by all subclasses.
 */
using UnityEngine;

public abstract class Singleton : MonoBehaviour
{
    public static bool Quitting { get; private set; }
    void OnApplicationQuit()
    {
        Quitting = true;
    }
}

/// <summary>
/// One instance of T, set by its Awake and kept across scenes; a later copy destroys itself.
/// </summary>
public abstract class Singleton<T> : Singleton where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this as T;
        DontDestroyOnLoad(gameObject);
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
}
