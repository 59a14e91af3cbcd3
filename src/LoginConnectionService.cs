/*
 * Manages one SmartFox connection: Login stores the auth token, rebuilds the client with Init and
 * opens the socket with Connect, whose settings come from the network context. Once connected,
 * OnConnection sends a login request carrying the token, and the event handlers drive loading and
 * error UI, analytics and scene changes. The token field is shared between Login and OnConnection,
 * so it must be set before the connection event arrives.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.SceneManagement;

using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class LoginConnectionService
{
    public static LoginConnectionService singleton = new LoginConnectionService();
    private Contexts _contexts;
    private SmartFox sfs;
    private string token;
    public void Initialize(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Init()
    {
        // Dropping listeners and disconnecting the old client first keeps its events from reaching
        // these handlers after it is replaced.
        sfs?.RemoveAllEventListeners();
        sfs?.Disconnect();
        sfs = null;
        sfs = new SmartFox();
        // In thread-safe mode SmartFox queues events until ProcessEvents is called, so handlers
        // run on that caller's thread instead of the socket thread.
        sfs.ThreadSafeMode = true;

        sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
        sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }

    public void Connect()
    {
        ConnectionConfigs configs = _contexts.network.connectionConfigs.value;
        int port = configs.port;

        ConfigData data = new ConfigData();
        data.Host = configs.host;
        data.Zone = configs.zone;
        data.Port = port;
        data.Debug = true;

        Debug.Log("Connect :: " + data);

        sfs.Connect(data);

        // Stores the client in the shared network context's Connection component.
        Contexts.sharedInstance.network.ReplaceConnection(sfs);
    }

    public void Login(string _token)
    {
        try
        {
            Loading.Instance.Show("Connecting with server..");
            token = _token;
            // Init has to precede Connect, which uses the client Init creates.
            Init();
            Connect();
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }
    }

    void OnConnection(BaseEvent evt)
    {
        // The spinner is hidden whether or not the connection succeeded.
        Loading.Instance.Hide();
        if ((bool)evt.Params["success"])
        {
            trace("Connection established successfully");
            trace("SFS2X API version: " + sfs.Version);
            trace("Connection mode is: " + sfs.ConnectionMode);

            if (token == null)
            {
                Toast.Instance.ShowError("Some thing went wrong..");
                return;
            }

            Loading.Instance.Show("Verifying user with server..");
            var sfs_object = new SFSObject();
            sfs_object.PutUtfString("token", token);
            
            // Username and password are left empty; the token travels in the request's parameter
            // object, addressed to the configured zone.
            sfs.Send(new LoginRequest("", "", sfs.Config.Zone, sfs_object));
        }
        else
        {
            Toast.Instance.ShowError("Error when connecting with server..");
            trace("Connection failed; is the server running at all?");
        }
    }

    void OnConnectionLost(BaseEvent evt)
    {
        trace("Connection failed: " + (string)evt.Params["reason"]);
    }

    void OnLoginError(BaseEvent evt)
    {
        string ErrMessage = (string)evt.Params["errorMessage"];
        short code = (short)evt.Params["errorCode"];

        trace("Login failed: " + ErrMessage);
        Loading.Instance.Hide();
        Toast.Instance.ShowError(ErrMessage);

        // Error code 201 additionally opens the update dialog on top of the toast.
        if (code == 201) {
            AppUpdateHandler.Instance.ShowUpdateDialog("Install the latest version..");
        }
    }

    void OnLogin(BaseEvent evt)
    {
        var user = (User)evt.Params["user"];

        trace("Login successful");
        trace("Username is: " + user.Name);

        // The SmartFox user name becomes the Firebase Analytics user id before the standard login
        // event is logged.
        FirebaseAnalytics.SetUserId(user.Name);
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    void OnRoomJoin(BaseEvent evt)
    {

    }

    void OnExtensionResponse(BaseEvent evt)
    {
        ISFSObject dataObj = (ISFSObject)evt.Params["params"];
        var cmd = (string)evt.Params["cmd"];

        trace("OnExtensionResponse : " + cmd);

        // Only room_joined is acted on; other commands are just traced.
        if (cmd == "room_joined")
        {
            bool reconnected = dataObj.GetBool("rejoined");
            bool isPrivate = false;
            // isPrivate stays false when the server omits the key.
            if (dataObj.ContainsKey("isPrivate"))
            {
                isPrivate = dataObj.GetBool("isPrivate");
            }

            if (reconnected)
            {
                GameData.ReconnectGame(isPrivate);
                SceneManager.LoadScene("Ludo");
            } else
                SceneManager.LoadScene("Dashboard");
        }
    }

    private void trace(string v)
    {
        // Every trace message is written at error level.
        Debug.LogError(v);
    }
}
