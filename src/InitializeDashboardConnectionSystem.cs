/*
 * Sets up the Dashboard's SmartFox use, but only when the network context holds a non-null
 * connection; otherwise only the screen-view analytics event is logged. It adds handlers,
 * subscribes three room groups, queues a JoinLobby message for "The Lobby", starts the lag monitor
 * and creates a ReconnectHandler. Lobby user counts go into the network context. Connection retry
 * and loss show the no-internet panel, while resume and any room join hide it. Every extension
 * response is posted as a short-lived SFSObjectVar entity keyed by its command name.
 */
using Entitas;
using Firebase.Analytics;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitializeDashboardConnectionSystem : IInitializeSystem
{
    private Sfs2X.SmartFox _sfs;
    private readonly Contexts _contexts;

    public InitializeDashboardConnectionSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Initialize()
    {
        if (_contexts.network.hasConnection && _contexts.network.connection.value != null)
        {
            _sfs = _contexts.network.connection.value;
            _sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
            _sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
            _sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            _sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            _sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
            _sfs.AddEventListener(SFSEvent.USER_COUNT_CHANGE, OnUserCountChange);

            // Called directly with a null event to seed the count before any USER_COUNT_CHANGE
            // arrives; the handler never reads its argument.
            OnUserCountChange(null);

            // Subscribe Game's room groups
            _sfs.Send(new SubscribeRoomGroupRequest("TeenPatti"));
            _sfs.Send(new SubscribeRoomGroupRequest("Ludo"));
            _sfs.Send(new SubscribeRoomGroupRequest("default"));

            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.JoinLobby, null, "The Lobby");

            _sfs.AddEventListener(SFSEvent.PING_PONG, OnPingPong);
            // Lag checks run at a 5-second interval; each result is posted as a PingPongCommand
            // entity by OnPingPong.
            _sfs.EnableLagMonitor(true, 5);
            new ReconnectHandler(_sfs);
        }
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventScreenView, FirebaseAnalytics.ParameterScreenName, SceneManager.GetActiveScene().name);
    }

    private void OnUserCountChange(BaseEvent evt)
    {
        // The count stays unchanged if the client doesn't know the lobby room yet.
        Room room = _sfs.GetRoomByName("The Lobby");
        if (room != null)
        _contexts.network.ReplaceUserCount(room.UserCount);

    }

    private void OnRoomJoin(BaseEvent evt)
    {
        DashboardUI.Instance.noInternetPanel.SetActive(false);
    }

    private void OnPingPong(BaseEvent evt)
    {
        int lagValue = (int)evt.Params["lagValue"];
        _contexts.network.CreateEntity().AddPingPongCommand(lagValue);

    }
    private void OnConnectionResume(BaseEvent evt)
    {
        Debug.LogError("On ConnectionR Resume");
        DashboardUI.Instance.noInternetPanel.SetActive(false);
    }

    private void OnConnectionRetry(BaseEvent evt)
    {
        Debug.LogError("On Connection Retry");
        DashboardUI.Instance.noInternetPanel.SetActive(true);
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        DashboardUI.Instance.noInternetPanel.SetActive(true);
        trace(("Connection failed: " + (string)evt.Params["reason"]));
    }

    private void OnExtensionResponse(BaseEvent evt)
    {
            ISFSObject responseParams = (ISFSObject)evt.Params["params"];
            string cmd = (string)evt.Params["cmd"];

            Debug.Log(string.Format("Extension response from command [{0}] is [{1}]", cmd, responseParams));

            // Any command is forwarded, none filtered. Systems watching SFSObjectVar react to the
            // entity; isDestroy marks it for removal afterwards.
            NetworkEntity entity = _contexts.network.CreateEntity();

            entity.AddSFSObjectVar(cmd, responseParams);
            entity.isDestroy = true;
    }

    private void trace(string v)
    {
        Debug.Log(v);
    }
}
