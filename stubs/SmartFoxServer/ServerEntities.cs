// The SmartFox stand-in server's own records: its users, rooms and the extension requests it got.
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace SmartFoxServer.StandIn
{
    public sealed class ServerUser
    {
        internal ServerUser(int id, string name, string token, SmartFox client)
        {
            Id = id;
            Name = name;
            Token = token;
            Client = client;
        }

        public int Id { get; }
        public string Name { get; }
        public string Token { get; }
        public List<ServerRoom> Rooms { get; } = new List<ServerRoom>();
        public List<string> Groups { get; } = new List<string>();
        public Dictionary<string, UserVariable> Variables { get; } = new Dictionary<string, UserVariable>();
        internal SmartFox Client { get; }

        public override string ToString() => "[ServerUser: " + Name + ", Id: " + Id + "]";
    }

    public sealed class ServerRoom
    {
        internal ServerRoom(int id, string name, string groupId, bool isGame, int maxUsers)
        {
            Id = id;
            Name = name;
            GroupId = groupId;
            IsGame = isGame;
            MaxUsers = maxUsers;
        }

        public int Id { get; }
        public string Name { get; }
        public string GroupId { get; }
        public bool IsGame { get; }
        /// <summary>
        /// In this stub MaxUsers is only reported to clients, and SfsServer.JoinRoom still adds a
        /// user to a full room, which SmartFoxServer refuses.
        /// </summary>
        public int MaxUsers { get; }
        public List<ServerUser> Users { get; } = new List<ServerUser>();
        public Dictionary<string, RoomVariable> Variables { get; } = new Dictionary<string, RoomVariable>();

        public override string ToString() => "[ServerRoom: " + Name + ", Id: " + Id + ", Group: " + GroupId + "]";
    }

    // One extension request as the server got it; Room is null for a zone-level request.
    public sealed class ExtensionCall
    {
        internal ExtensionCall(string cmd, ISFSObject parameters, ServerRoom room, ServerUser user)
        {
            Cmd = cmd;
            Params = parameters;
            Room = room;
            User = user;
        }

        public string Cmd { get; }
        public ISFSObject Params { get; }
        public ServerRoom Room { get; }
        public ServerUser User { get; }

        public override string ToString() => "[ExtensionCall: " + Cmd + " from " + User?.Name + " in " + Room?.Name + "]";
    }
}
