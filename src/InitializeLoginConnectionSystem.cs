/*
 * Startup for the Login scene. The screen-view analytics event is logged in the constructor, which
 * runs when the feature is built; Initialize only writes a log line.
 */
using Entitas;
using UnityEngine;
using DG.Tweening;
using Firebase.Analytics;
using UnityEngine.SceneManagement;

public class InitializeLoginConnectionSystem : IInitializeSystem
{
    private Contexts _contexts;
    public InitializeLoginConnectionSystem(Contexts contexts)
    {
        _contexts = contexts;
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventScreenView, FirebaseAnalytics.ParameterScreenName, SceneManager.GetActiveScene().name);
    }

    public void Initialize()
    {
        Debug.LogError("Initialize..");
    }
}
