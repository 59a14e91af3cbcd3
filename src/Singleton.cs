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
