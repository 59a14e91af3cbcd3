// Stand-in SmartFoxServer 2X, in process, with no game rules: it logs users in by their token,
// keeps rooms, room groups, users and their variables, tells rooms what changed, sends
// `room_joined` after a login and records every extension request. Whoever plays the server (a
// test, the example host) answers requests and pushes the rest through the public methods below.
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

namespace SmartFoxServer.StandIn
{
    public sealed class SfsServer : IStandInServer
    {
        public const string LobbyName = "The Lobby";
        public const string DefaultGroup = "default";

        private readonly object gate = new object();
        private readonly Dictionary<SmartFox, ServerUser> sessions = new Dictionary<SmartFox, ServerUser>();
        private int nextUserId = 1;
        private int nextRoomId = 1;
        private short refuseCode;
        private string[] refuseParams;

        public SfsServer()
        {
            Lobby = CreateRoom(LobbyName, DefaultGroup, false, 10000);
        }

        public string Host { get; private set; }
        public int Port { get; private set; }
        public ServerRoom Lobby { get; }
        public List<ServerRoom> Rooms { get; } = new List<ServerRoom>();
        public List<ServerUser> Users { get; } = new List<ServerUser>();
        public List<ExtensionCall> ExtensionRequests { get; } = new List<ExtensionCall>();

        // The params of the `room_joined` response sent after a login (null: {rejoined: false}).
        // Runs after the user joined The Lobby, so it may also put the user into a game room.
        public Func<ServerUser, SFSObject> RoomJoinedParams { get; set; }

        public void Start(string host, int port)
        {
            Host = host;
            Port = port;
            ServerRegistry.Register(host, port, this);
        }

        public void Stop()
        {
            ServerRegistry.Unregister(Host, Port, this);
            lock (gate)
            {
                foreach (SmartFox client in sessions.Keys.ToList())
                {
                    if (sessions[client] != null) Drop(sessions[client], "unknown");
                    else { sessions.Remove(client); client.ReceiveConnectionLost("unknown"); }
                }
            }
        }

        // The next login is answered with LOGIN_ERROR carrying this code (and these template params).
        public void RefuseNextLogin(short errorCode, params string[] errorParams)
        {
            lock (gate)
            {
                refuseCode = errorCode;
                refuseParams = errorParams;
            }
        }

        public ServerUser GetUser(string name)
        {
            lock (gate) return Users.Find(u => u.Name == name);
        }

        public ServerRoom CreateRoom(string name, string groupId, bool isGame, int maxUsers, params RoomVariable[] variables)
        {
            lock (gate)
            {
                var room = new ServerRoom(nextRoomId++, name, groupId, isGame, maxUsers);
                foreach (RoomVariable v in variables) VariableStore.Set(room.Variables, v);
                Rooms.Add(room);
                return room;
            }
        }

        // ROOM_JOIN to the user, USER_ENTER_ROOM to the room's other users. The user stays in
        // the rooms it was in.
        public void JoinRoom(ServerUser user, ServerRoom room)
        {
            lock (gate)
            {
                if (room.Users.Contains(user)) return;
                room.Users.Add(user);
                user.Rooms.Add(room);
                user.Client.ReceiveRoomJoin(Data(room, true));
                foreach (ServerUser other in room.Users)
                    if (other != user) other.Client.ReceiveUserEnterRoom(room.Id, room.Users.Count, Data(user));
            }
        }

        // USER_EXIT_ROOM to everyone who was in the room, the leaving user included.
        public void LeaveRoom(ServerUser user, ServerRoom room)
        {
            lock (gate)
            {
                if (!room.Users.Contains(user)) return;
                var told = new List<ServerUser>(room.Users);
                room.Users.Remove(user);
                user.Rooms.Remove(room);
                told.ForEach(u => u.Client.ReceiveUserExitRoom(room.Id, room.Users.Count, user.Id));
            }
        }

        // A null value deletes the variable. USER_VARIABLES_UPDATE goes to the user and to
        // everyone in a room with the user.
        public void SetUserVariables(ServerUser user, params UserVariable[] variables)
        {
            lock (gate)
            {
                var changed = new List<UserVariable>(variables);
                changed.ForEach(v => VariableStore.Set(user.Variables, v));
                var told = new List<ServerUser> { user };
                foreach (ServerRoom room in user.Rooms)
                    told.AddRange(room.Users.Where(u => !told.Contains(u)));
                told.ForEach(u => u.Client.ReceiveUserVariables(user.Id, user.Name, changed));
            }
        }

        // A null value deletes the variable. ROOM_VARIABLES_UPDATE goes to the room's users.
        public void SetRoomVariables(ServerRoom room, params RoomVariable[] variables)
        {
            lock (gate)
            {
                var changed = new List<RoomVariable>(variables);
                changed.ForEach(v => VariableStore.Set(room.Variables, v));
                room.Users.ForEach(u => u.Client.ReceiveRoomVariables(room.Id, changed));
            }
        }

        // EXTENSION_RESPONSE (cmd, params) to one user.
        public void Send(string cmd, ISFSObject parameters, ServerUser user)
        {
            lock (gate) user.Client.ReceiveExtensionResponse(cmd, parameters);
        }

        // EXTENSION_RESPONSE (cmd, params) to every user in the room.
        public void Send(string cmd, ISFSObject parameters, ServerRoom room)
        {
            lock (gate) room.Users.ForEach(u => u.Client.ReceiveExtensionResponse(cmd, parameters));
        }

        // USER_COUNT_CHANGE: the room's count becomes `count` for users in it or subscribed to its group.
        public void PushUserCount(ServerRoom room, int count)
        {
            lock (gate)
            {
                RoomData data = Data(room, false);
                data.UserCount = count;
                foreach (ServerUser u in Users)
                    if (u.Rooms.Contains(room) || u.Groups.Contains(room.GroupId)) u.Client.ReceiveUserCount(data);
            }
        }

        // PING_PONG with this lag (the client shows it only once its lag monitor is on).
        public void PushPingPong(ServerUser user, int lagValue)
        {
            lock (gate) user.Client.ReceivePingPong(lagValue);
        }

        // Drops the user's connection: it leaves its rooms (USER_EXIT_ROOM to the others) and its
        // client gets CONNECTION_LOST with this reason ("idle", "kick", "ban", "unknown").
        public void Drop(ServerUser user, string reason)
        {
            lock (gate)
            {
                if (!Remove(user)) return;
                user.Client.ReceiveConnectionLost(reason);
            }
        }

        private bool Remove(ServerUser user)
        {
            if (!sessions.TryGetValue(user.Client, out ServerUser current) || current != user) return false;
            sessions.Remove(user.Client);
            Users.Remove(user);
            foreach (ServerRoom room in user.Rooms.ToList())
            {
                room.Users.Remove(user);
                user.Rooms.Remove(room);
                room.Users.ForEach(u => u.Client.ReceiveUserExitRoom(room.Id, room.Users.Count, user.Id));
            }
            return true;
        }

        void IStandInServer.Open(SmartFox client)
        {
            lock (gate) sessions[client] = null;
        }

        void IStandInServer.Close(SmartFox client)
        {
            lock (gate)
            {
                if (!sessions.TryGetValue(client, out ServerUser user)) return;
                if (user != null) Remove(user);
                else sessions.Remove(client);
            }
        }

        void IStandInServer.Handle(SmartFox client, IRequest request)
        {
            lock (gate)
            {
                if (!sessions.TryGetValue(client, out ServerUser user)) return;
                if (request is LoginRequest login)
                {
                    if (user == null) Login(client, login);
                    return;
                }
                if (user == null) return;
                switch (request)
                {
                    case ExtensionRequest r:
                        ExtensionRequests.Add(new ExtensionCall(r.Command, r.Params, r.Room == null ? null : Rooms.Find(x => x.Id == r.Room.Id), user));
                        break;
                    case LeaveRoomRequest r:
                        ServerRoom room = r.Room == null ? null : Rooms.Find(x => x.Id == r.Room.Id);
                        if (room != null) LeaveRoom(user, room);
                        break;
                    case SetUserVariablesRequest r:
                        SetUserVariables(user, r.Variables.ToArray());
                        break;
                    case SubscribeRoomGroupRequest r:
                        if (!user.Groups.Contains(r.GroupId)) user.Groups.Add(r.GroupId);
                        client.ReceiveRooms(Rooms.Where(x => x.GroupId == r.GroupId).Select(x => Data(x, false)).ToList());
                        break;
                }
            }
        }

        private void Login(SmartFox client, LoginRequest request)
        {
            if (refuseCode != 0)
            {
                short code = refuseCode;
                refuseCode = 0;
                client.ReceiveLoginError(code, refuseParams, "Login refused (error code " + code + ")");
                return;
            }
            // The user name is the token (the "token" of the LoginRequest's params).
            string token = request.Params?.GetUtfString("token");
            string name = token;
            if (string.IsNullOrEmpty(name)) name = string.IsNullOrEmpty(request.UserName) ? "Guest#" + nextUserId : request.UserName;
            ServerUser old = Users.Find(u => u.Name == name);
            if (old != null) Drop(old, "kick");

            var user = new ServerUser(nextUserId++, name, token, client);
            sessions[client] = user;
            Users.Add(user);
            user.Groups.Add(DefaultGroup);
            client.ReceiveLogin(Data(user));
            JoinRoom(user, Lobby);
            SFSObject joined = RoomJoinedParams?.Invoke(user);
            if (joined == null)
            {
                joined = new SFSObject();
                joined.PutBool("rejoined", false);
            }
            client.ReceiveExtensionResponse("room_joined", joined);
        }

        private static UserData Data(ServerUser user) => new UserData
        {
            Id = user.Id,
            Name = user.Name,
            Variables = user.Variables.Values.ToList()
        };

        private static RoomData Data(ServerRoom room, bool withUsers) => new RoomData
        {
            Id = room.Id,
            Name = room.Name,
            GroupId = room.GroupId,
            IsGame = room.IsGame,
            MaxUsers = room.MaxUsers,
            UserCount = room.Users.Count,
            Variables = room.Variables.Values.ToList(),
            Users = withUsers ? room.Users.Select(Data).ToList() : null
        };
    }
}
