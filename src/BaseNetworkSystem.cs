/*
 * Abstract base for game-scene network systems that turn a SmartFox room into entities. Initialize
 * takes the shared connection from the network context and subscribes handlers. Joining a
 * non-lobby room, or already being in one at startup, runs RoomJoining, which passes room
 * variables, players and user variables to the subclass's abstract entity builders. Later variable
 * updates, exits and extension commands go through the same builders. Connection retry, loss and
 * resume only show or hide the reconnect UI through subclass hooks.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Firebase.Analytics;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class BaseNetworkSystem : IInitializeSystem
{
    protected Sfs2X.SmartFox _sfs;
    protected readonly Contexts _contexts;
    /// <summary>
    /// Defaults to false and is not set here. When false, only the local user's variables are
    /// forwarded and no player entities are made; when true, a player entity is created for each
    /// user that lacks one before that user's variables are forwarded.
    /// </summary>
    protected bool IsCreatePlayer;

    protected abstract void ShowReconnectUi();
    protected abstract void HideReconnectUi();
    protected abstract void CreateUserVariableEntity(User user, UserVariable var);
    protected abstract void CreateRoomVariableEntity(RoomVariable var);
    
    protected abstract void CreatePlayerEntity(User user);
    protected abstract bool IsPlayerEntityExist(string userId);
    protected abstract bool IsPlayerEntitySelf(string userId);
    protected abstract void RemovePlayer(string userId);

    protected abstract void RoomJoined();

    protected BaseNetworkSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public virtual void Initialize()
    {
        _sfs = _contexts.network.connection.value;
        _sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
        _sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
        _sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        _sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
        _sfs.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);
        _sfs.AddEventListener(SFSEvent.ROOM_VARIABLES_UPDATE, OnRoomVariablesUpdate);
        _sfs.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, OnUserVariablesUpdate);
        _sfs.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
        _sfs.AddEventListener(SFSEvent.USER_ENTER_ROOM, OnUserEnterRoom);
        _sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        _sfs.AddEventListener(SFSEvent.PING_PONG, OnPingPong);
        // Lag checks run at a 5-second interval; each PING_PONG result becomes a PingPongCommand
        // entity in OnPingPong.
        _sfs.EnableLagMonitor(true, 5);

        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventScreenView, FirebaseAnalytics.ParameterScreenName, SceneManager.GetActiveScene().name);

        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Chips, new SFSObject(), "The Lobby");

        new ReconnectHandler(_sfs);

        //if room connection is deconnected but game is completed. we have join "Lobby" or room connection is still exist so game is join room call.
        if (_sfs.JoinedRooms.Any(room => room.Name != "The Lobby"))
        {
            // A ROOM_JOIN raised before these listeners were added is never delivered here, so an
            // existing non-lobby membership gets the join setup immediately.
            RoomJoining();
        }
    }

    private void OnConnectionResume(BaseEvent evt)
    {
        Debug.Log("On ConnectionR Resume");
        HideReconnectUi();
    }

    private void OnConnectionRetry(BaseEvent evt)
    {
        Debug.Log("On Connection Retry");
        ShowReconnectUi();
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        Debug.Log(("Connection failed: " + (string)evt.Params["reason"]));
        ShowReconnectUi();
    }

    private void OnRoomJoin(BaseEvent evt)
    {
        Debug.Log("Room Join Successfully ");

        // Joining the lobby needs no entity setup; only game rooms go on to RoomJoining.
        if (_sfs.LastJoinedRoom.Name == "The Lobby")
        {
            Debug.Log("The Lobby");
            return;
        }
        RoomJoining();
    }

    /// <summary>
    /// Worked case: players A (self) and B are in the room. With IsCreatePlayer false, only A's
    /// variables reach CreateUserVariableEntity. With it true, CreatePlayerEntity runs for A and B
    /// when IsPlayerEntityExist reports them missing, then both users' variables are forwarded.
    /// Room variables go first, after RoomJoined.
    /// </summary>
    private void RoomJoining()
    {
        this.HideReconnectUi();
        this.RoomJoined();
        _sfs.LastJoinedRoom.GetVariables().ForEach(this.CreateRoomVariableEntity);

        _sfs.LastJoinedRoom.PlayerList.ForEach((User user) =>
        {
            if (!IsCreatePlayer && !user.IsItMe)
                return;
            if (IsCreatePlayer && !IsPlayerEntityExist(user.Name))
                CreatePlayerEntity(user);

            user.GetVariables().ForEach((UserVariable var) =>
            {
                CreateUserVariableEntity(user, var);
            });
        });
    }

    private void OnRoomJoinError(BaseEvent evt)
    {
        string message = "Room Join Error: " + evt.Params["errorMessage"];
        // The code arrives boxed, so it is parsed from its string form. Code 22 returns to the
        // Login scene; any other code shows the message as a toast, and the loading overlay is
        // hidden in both cases.
        int errorCode = int.Parse(evt.Params["errorCode"].ToString());
        Debug.Log(message);
        if (errorCode == 22)
        {
            SceneManager.LoadScene("Login");
        }
        else
        {
            Toast.Instance.ShowError(message);
        }
        Loading.Instance.Hide();
    }

    private void OnRoomVariablesUpdate(BaseEvent evt)
    {
        // Get the array of changed variable names
        List<string> changedVars = (List<string>)evt.Params["changedVars"];

        // Iterate through each changed variable
        changedVars.ForEach(varName =>
        {

            // Get the full variable object
            RoomVariable var = _sfs.LastJoinedRoom.GetVariable(varName);
            // The same builder serves the initial join and every update, so it can receive a
            // variable name it has already seen.
            this.CreateRoomVariableEntity(var);

        });
    }

    private void OnUserVariablesUpdate(BaseEvent evt)
    {
        // The user whose variables were changed
        User user = (User)evt.Params["user"];
        // Drops updates for users outside the last joined room, such as lobby members.
        if (!user.IsJoinedInRoom(_sfs.LastJoinedRoom))
            return;

        // The list of changed variable names
        List<string> changedVars = (List<string>)evt.Params["changedVars"];

        // Uses the same gating as RoomJoining, so a user who appears after the join still gets a
        // player entity before their variables arrive.
        if (!IsCreatePlayer && !user.IsItMe)
            return;

        if (IsCreatePlayer && !IsPlayerEntityExist(user.Name))
            CreatePlayerEntity(user);

        // Process the changed variables
        changedVars.ForEach(varName =>
        {

            // Get the changed variable from its name
            UserVariable var = user.GetVariable(varName);
            CreateUserVariableEntity(user, var);

        });
    }

    private void OnUserExitRoom(BaseEvent evt)
    {
        // Get a reference to the user who's exiting
        User user = (User)evt.Params["user"];
        Debug.Log(("User exit from room " + user));

        // Without player entities, the local user leaving sends the client straight to the
        // Dashboard scene.
        if (!IsCreatePlayer && user.IsItMe)
        {
            SceneManager.LoadScene("Dashboard");
            return;
        }

        if (user.IsItMe)
        {
            // The timeout flag must be read before the variables are cleared below. Confirming the
            // alert sets Dashboard as the scene to load and raises a LeaveRoomCommand for
            // LeaveRoomSystem.
            if (user.ContainsVariable("timeout") && user.GetVariable("timeout").GetBoolValue())
            {
                AlertDialog.Instance.Show("Alert", "Timeout", () =>
                {
                    _contexts.network.ReplaceSceneToLoad("Dashboard");
                    _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                });
            }
        }
        else
        {
            // Other users' exits are ignored here; their entities are removed by the user_left
            // extension command.
            return;
        }

        // Runs whether or not the alert appeared. Each local variable of the user is replaced with
        // a null-valued one, then the user is dropped from the client's copy of the room.
        user.GetVariables().ForEach(x => user.SetVariable(new SFSUserVariable(x.Name, null)));

        _sfs?.LastJoinedRoom?.RemoveUser(user);
    }

    private void OnUserEnterRoom(BaseEvent evt)
    {
        Room room = (Room)evt.Params["room"];
        Debug.Log("User Enter in room " + room.Name);
    }

    private void OnPingPong(BaseEvent evt)
    {
        int lagValue = (int)evt.Params["lagValue"];
        _contexts.network.CreateEntity().AddPingPongCommand(lagValue);
    }

    /// <summary>
    /// Virtual so subclasses can handle more commands. reconnect_error shows an alert whose action
    /// loads Login. user_left removes the named player only if its entity exists. Other commands
    /// are ignored here.
    /// </summary>
    protected virtual void OnExtensionResponse(BaseEvent evt)
    {
        ISFSObject outerResObj = (ISFSObject)evt.Params["params"];
        string cmd = (string)evt.Params["cmd"];

        switch (cmd)
        {
            case ("reconnect_error"):
                {
                    string message = outerResObj.GetUtfString("message");
                    Debug.LogError(("Reconnect Error: " + message));
                    AlertDialog.Instance.Show("Alert", message, AlertAction);
                    break;
                }
            case ("user_left"):
                {
                    string userId = outerResObj.GetUtfString("username");
                    if (IsPlayerEntityExist(userId))
                    {
                        RemovePlayer(userId);
                    }
                    break;
                }
        }

    }
    private void AlertAction()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Login");
    }

}
