/*
 * Boots the login scene: it loads the connection configs into the shared network context and
 * initializes the connection and audio services. It then creates the login systems, runs them
 * every frame, and tears them down when the object is destroyed.
 */
using UnityEngine;

public class LoginController : MonoBehaviour
{
    private LoginSystems _systems;

    public ConnectionConfigs configs;

    [Header("Audio")]
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public Sounds sounds;

    void Start()
    {
        Contexts contexts = Contexts.sharedInstance;
        // Load connection configs.
        contexts.network.ReplaceConnectionConfigs(configs);
        // The configs must be in the context before this point, because later readers, such as the
        // REST calls in the play screens, take apiUrl from connectionConfigs.value.
        LoginConnectionService.singleton.Initialize(contexts);
        AudioService.Singleton.Initialize(sounds, musicAudioSource, soundEffectAudioSource);
        _systems = new LoginSystems(contexts);
        _systems.Initialize();
    }

    void Update()
    {
        if (_systems != null)
        {
            _systems.Execute();
            _systems.Cleanup();
        }
    }

    void OnDestroy()
    {
        _systems.DeactivateReactiveSystems();
        _systems.ClearReactiveSystems();
        _systems.TearDown();
    }

    void OnApplicationQuit()
    {
        if (Contexts.sharedInstance.network.connection.value != null)
        {
            Contexts.sharedInstance.network.connection.value.Disconnect();
        }
    }
}
