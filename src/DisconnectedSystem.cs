/*
 * Runs every frame. It returns early while _isLoadingScene is set or in the Login scene;
 * otherwise, with a non-null connection, it reads IsConnected.
 */
using Entitas;
using UnityEngine.SceneManagement;


public class DisconnectedSystem : IExecuteSystem
{
    private readonly Contexts _contexts;
    private bool _isLoadingScene;
    public DisconnectedSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Execute()
    {
        if (_isLoadingScene)
            return;

        if (SceneManager.GetActiveScene().name == "Login")
            return;
        if (_contexts.network.hasConnection && _contexts.network.connection.value != null)
        {
            _ = _contexts.network.connection.value.IsConnected;
        }
    }
}
