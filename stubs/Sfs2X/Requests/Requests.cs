// Stand-in for Sfs2X.Requests: the requests src/ sends; each only carries its arguments to the
// in-process stand-in server.
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Requests
{
    /// <summary>
    /// An empty marker in this stub, unlike Sfs2X, where a request also validates and executes
    /// itself.
    /// </summary>
    public interface IRequest { }

    public class LoginRequest : IRequest
    {
        /// <summary>
        /// The password and zone name are dropped in this stub, unlike Sfs2X, which sends both to
        /// the server.
        /// </summary>
        public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
        {
            UserName = userName;
            Params = parameters;
        }

        internal string UserName { get; }
        internal ISFSObject Params { get; }
    }

    public class LeaveRoomRequest : IRequest
    {
        public LeaveRoomRequest(Room room)
        {
            Room = room;
        }

        internal Room Room { get; }
    }

    public class ExtensionRequest : IRequest
    {
        public ExtensionRequest(string extCmd, ISFSObject parameters) : this(extCmd, parameters, null) { }

        public ExtensionRequest(string extCmd, ISFSObject parameters, Room room)
        {
            Command = extCmd;
            Params = parameters;
            Room = room;
        }

        internal string Command { get; }
        internal ISFSObject Params { get; }
        internal Room Room { get; }
    }

    public class SetUserVariablesRequest : IRequest
    {
        public SetUserVariablesRequest(List<UserVariable> userVariables)
        {
            Variables = new List<UserVariable>(userVariables);
        }

        internal List<UserVariable> Variables { get; }
    }

    public class SubscribeRoomGroupRequest : IRequest
    {
        public SubscribeRoomGroupRequest(string groupId)
        {
            GroupId = groupId;
        }

        internal string GroupId { get; }
    }
}
