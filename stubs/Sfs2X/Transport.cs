// Internal link between the Sfs2X client stand-in and an in-process stand-in server
// (stubs/SmartFoxServer): the registry of servers by host and port, and the snapshots of users
// and rooms a server hands to a client. Not part of the Sfs2X API.
using System.Collections.Generic;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

namespace Sfs2X
{
    internal interface IStandInServer
    {
        void Open(SmartFox client);
        void Close(SmartFox client);
        void Handle(SmartFox client, IRequest request);
    }

    internal static class ServerRegistry
    {
        private static readonly Dictionary<string, IStandInServer> servers = new Dictionary<string, IStandInServer>();

        private static string Key(string host, int port) => (host ?? "").ToLowerInvariant() + ":" + port;

        internal static void Register(string host, int port, IStandInServer server)
        {
            lock (servers) servers[Key(host, port)] = server;
        }

        internal static void Unregister(string host, int port, IStandInServer server)
        {
            lock (servers)
            {
                if (servers.TryGetValue(Key(host, port), out IStandInServer found) && found == server)
                    servers.Remove(Key(host, port));
            }
        }

        internal static IStandInServer Find(string host, int port)
        {
            lock (servers) return servers.TryGetValue(Key(host, port), out IStandInServer found) ? found : null;
        }
    }

    internal sealed class UserData
    {
        internal int Id;
        internal string Name;
        internal List<UserVariable> Variables;
    }

    internal sealed class RoomData
    {
        internal int Id;
        internal string Name;
        internal string GroupId;
        internal bool IsGame;
        internal int MaxUsers;
        internal int UserCount;
        internal List<RoomVariable> Variables;
        internal List<UserData> Users; // null: the room's users are not sent (room not joined)
    }
}
