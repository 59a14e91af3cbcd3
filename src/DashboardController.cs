/*
 * Boots the dashboard by setting up the network and audio services, then building and initializing
 * the DashboardSystems group, which it drives every frame and tears down on destroy.
 */
using UnityEngine;

public class DashboardController : MonoBehaviour
{
    private DashboardSystems _systems;
    
    [Header("Audio")]
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public Sounds sounds;
    // Start is called before the first frame update
    void Start()
    {
        var contexts = Contexts.sharedInstance;
        NetworkEntityService.Singleton.Initialize(contexts, false);
        AudioService.Singleton.Initialize(sounds, musicAudioSource, soundEffectAudioSource);
        _systems = new DashboardSystems(contexts);
        _systems.Initialize();
        AudioService.Singleton.Play(SoundType.DashboardMusic);
    }

    // Update is called once per frame
    void Update()
    {
        _systems.Execute();
        _systems.Cleanup();
    }

    private void OnDestroy()
    {
        // Reactive systems are stopped and their collected entities cleared before TearDown runs.
        _systems.DeactivateReactiveSystems();
        _systems.ClearReactiveSystems();
        _systems.TearDown();
    }

    private void OnApplicationQuit()
    {
        // Disconnects only when a connection exists, so quitting before connecting does nothing
        // here.
        if (Contexts.sharedInstance.network.connection.value != null)
            Contexts.sharedInstance.network.connection.value.Disconnect();
    }
}
