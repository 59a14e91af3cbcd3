// Stand-in for the SmartFoxServer 2X C# client (Sfs2X.SmartFox). Connect goes, in process, to the
// stand-in server registered at the config's host and port. Every event is queued and dispatched
// to the listeners only inside ProcessEvents, on the caller's thread; this client's view of rooms
// and users is updated at that moment, just before the event's listeners run.
using System;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Util;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly Queue<Action> queue = new Queue<Action>();
        private readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
        private readonly Dictionary<int, User> users = new Dictionary<int, User>();
        private readonly List<Room> joinedRooms = new List<Room>();
        private IStandInServer server;
        private bool lagMonitor;

        public SmartFox() { }

        /// <summary>
        /// Both are fixed strings here. The real client reports its own build version and the mode
        /// the connection actually uses.
        /// </summary>
        public string Version => "1.8.0";
        public string ConnectionMode => "socket";
        /// <summary>
        /// Stored but never read: events always wait for ProcessEvents. With this off, the real
        /// client dispatches them at once on its own thread.
        /// </summary>
        public bool ThreadSafeMode { get; set; } = true;
        public ConfigData Config { get; private set; }
        public bool IsConnected { get; private set; }
        public User MySelf { get; private set; }
        public Room LastJoinedRoom { get; private set; }
        public List<Room> JoinedRooms => new List<Room>(joinedRooms);

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.TryGetValue(eventType, out List<EventListenerDelegate> list))
                listeners[eventType] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void RemoveAllEventListeners() => listeners.Clear();

        public void Connect(ConfigData cfg)
        {
            if (server != null) return;
            Config = cfg;
            IStandInServer found = ServerRegistry.Find(cfg.Host, cfg.Port);
            if (found == null)
            {
                string error = "Connection refused: no server at " + cfg.Host + ":" + cfg.Port;
                Post(() => Dispatch(SFSEvent.CONNECTION, "success", false, "errorMessage", error));
                return;
            }
            server = found;
            found.Open(this);
            Post(() =>
            {
                IsConnected = true;
                Dispatch(SFSEvent.CONNECTION, "success", true);
            });
        }

        public void Disconnect()
        {
            IStandInServer was = server;
            if (was == null) return;
            server = null;
            was.Close(this);
            Post(() => Lost("manual"));
        }

        public void Send(IRequest request) => server?.Handle(this, request);

        public void EnableLagMonitor(bool enabled, int interval) => lagMonitor = enabled;

        public Room GetRoomByName(string name)
        {
            foreach (Room room in rooms.Values)
                if (room.Name == name) return room;
            return null;
        }

        // Runs the events queued before this call (events they cause wait for the next call).
        public void ProcessEvents()
        {
            int count;
            lock (queue) count = queue.Count;
            for (int i = 0; i < count; i++)
            {
                Action next;
                lock (queue)
                {
                    if (queue.Count == 0) return;
                    next = queue.Dequeue();
                }
                next();
            }
        }

        private void Post(Action action)
        {
            lock (queue) queue.Enqueue(action);
        }

        private void Dispatch(string type, params object[] keysAndValues)
        {
            var args = new Dictionary<string, object>();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
                args[(string)keysAndValues[i]] = keysAndValues[i + 1];
            var evt = new SFSEvent(args);
            if (!listeners.TryGetValue(type, out List<EventListenerDelegate> list)) return;
            foreach (EventListenerDelegate listener in list.ToArray())
                listener(evt);
        }

        private void Lost(string reason)
        {
            IsConnected = false;
            MySelf = null;
            LastJoinedRoom = null;
            joinedRooms.Clear();
            rooms.Clear();
            users.Clear();
            Dispatch(SFSEvent.CONNECTION_LOST, "reason", reason);
        }

        private User SyncUser(UserData data)
        {
            if (!users.TryGetValue(data.Id, out User user))
                users[data.Id] = user = new User(data.Id, data.Name, false);
            user.ReplaceVariables(data.Variables);
            return user;
        }

        private Room SyncRoom(RoomData data)
        {
            if (!rooms.TryGetValue(data.Id, out Room room))
                rooms[data.Id] = room = new Room(data.Id);
            room.Name = data.Name;
            room.GroupId = data.GroupId;
            room.IsGame = data.IsGame;
            room.MaxUsers = data.MaxUsers;
            room.UserCount = data.UserCount;
            room.ReplaceVariables(data.Variables);
            if (data.Users != null)
            {
                room.Users.Clear();
                data.Users.ForEach(u => room.Users.Add(SyncUser(u)));
            }
            return room;
        }

        // ---- Called by the stand-in server (any thread); applied in ProcessEvents. ----

        internal void ReceiveConnectionLost(string reason)
        {
            // A lost connection always ends in CONNECTION_LOST. This stub never raises
            // CONNECTION_RETRY or CONNECTION_RESUME, which the real client raises while it tries
            // to reconnect.
            server = null;
            Post(() => Lost(reason));
        }

        internal void ReceiveLogin(UserData me) => Post(() =>
        {
            var user = new User(me.Id, me.Name, true);
            user.ReplaceVariables(me.Variables);
            users[me.Id] = user;
            MySelf = user;
            // data is always an empty SFSObject here. In the real client it carries what the
            // zone's login handler sent back.
            Dispatch(SFSEvent.LOGIN, "user", user, "data", new SFSObject());
        });

        internal void ReceiveLoginError(short code, string[] args, string fallback) => Post(() =>
            Dispatch(SFSEvent.LOGIN_ERROR, "errorMessage", SFSErrorCodes.GetErrorMessage(code, args) ?? fallback, "errorCode", code));

        internal void ReceiveRoomJoin(RoomData data) => Post(() =>
        {
            Room room = SyncRoom(data);
            room.IsJoined = true;
            if (!joinedRooms.Contains(room)) joinedRooms.Add(room);
            LastJoinedRoom = room;
            Dispatch(SFSEvent.ROOM_JOIN, "room", room);
        });

        internal void ReceiveRooms(List<RoomData> list) => Post(() => list.ForEach(r => SyncRoom(r)));

        internal void ReceiveUserEnterRoom(int roomId, int userCount, UserData data) => Post(() =>
        {
            if (!rooms.TryGetValue(roomId, out Room room)) return;
            User user = SyncUser(data);
            if (!room.Users.Contains(user)) room.Users.Add(user);
            room.UserCount = userCount;
            Dispatch(SFSEvent.USER_ENTER_ROOM, "user", user, "room", room);
        });

        internal void ReceiveUserExitRoom(int roomId, int userCount, int userId) => Post(() =>
        {
            if (!rooms.TryGetValue(roomId, out Room room) || !users.TryGetValue(userId, out User user)) return;
            room.Users.Remove(user);
            room.UserCount = userCount;
            if (user.IsItMe)
            {
                room.IsJoined = false;
                joinedRooms.Remove(room);
                if (LastJoinedRoom == room)
                    LastJoinedRoom = joinedRooms.Count > 0 ? joinedRooms[joinedRooms.Count - 1] : null;
            }
            Dispatch(SFSEvent.USER_EXIT_ROOM, "user", user, "room", room);
        });

        internal void ReceiveUserVariables(int userId, string userName, List<UserVariable> changed) => Post(() =>
        {
            if (!users.TryGetValue(userId, out User user))
                users[userId] = user = new User(userId, userName, false);
            changed.ForEach(user.SetVariable);
            Dispatch(SFSEvent.USER_VARIABLES_UPDATE, "user", user, "changedVars", changed.ConvertAll(v => v.Name));
        });

        internal void ReceiveRoomVariables(int roomId, List<RoomVariable> changed) => Post(() =>
        {
            if (!rooms.TryGetValue(roomId, out Room room)) return;
            changed.ForEach(room.SetVariable);
            Dispatch(SFSEvent.ROOM_VARIABLES_UPDATE, "room", room, "changedVars", changed.ConvertAll(v => v.Name));
        });

        internal void ReceiveUserCount(RoomData data) => Post(() =>
        {
            Room room = SyncRoom(data);
            // sCount is always 0 here, while the real event reports the room's spectator count.
            Dispatch(SFSEvent.USER_COUNT_CHANGE, "room", room, "uCount", data.UserCount, "sCount", 0);
        });

        internal void ReceiveExtensionResponse(string cmd, ISFSObject parameters) => Post(() =>
            Dispatch(SFSEvent.EXTENSION_RESPONSE, "cmd", cmd, "params", parameters ?? new SFSObject()));

        internal void ReceivePingPong(int lagValue) => Post(() =>
        {
            if (lagMonitor) Dispatch(SFSEvent.PING_PONG, "lagValue", lagValue);
        });
    }
}
