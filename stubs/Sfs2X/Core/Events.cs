// Stand-in for Sfs2X.Core's events: the listener delegate, BaseEvent with its Params keyed as the
// real client keys them, and the SFSEvent type names that src/ listens to.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    /// <summary>
    /// Carries only Params; the real BaseEvent also holds the event's Type and Target.
    /// </summary>
    public class BaseEvent
    {
        internal BaseEvent(Dictionary<string, object> args)
        {
            Params = args ?? new Dictionary<string, object>();
        }

        public Dictionary<string, object> Params { get; }
    }

    public class SFSEvent : BaseEvent
    {
        public static readonly string CONNECTION = "connection";
        public static readonly string CONNECTION_LOST = "connectionLost";
        public static readonly string CONNECTION_RETRY = "connectionRetry";
        public static readonly string CONNECTION_RESUME = "connectionResume";
        public static readonly string LOGIN = "login";
        public static readonly string LOGIN_ERROR = "loginError";
        public static readonly string ROOM_JOIN = "roomJoin";
        public static readonly string ROOM_JOIN_ERROR = "roomJoinError";
        public static readonly string USER_ENTER_ROOM = "userEnterRoom";
        public static readonly string USER_EXIT_ROOM = "userExitRoom";
        public static readonly string USER_COUNT_CHANGE = "userCountChange";
        public static readonly string USER_VARIABLES_UPDATE = "userVariablesUpdate";
        public static readonly string ROOM_VARIABLES_UPDATE = "roomVariablesUpdate";
        public static readonly string EXTENSION_RESPONSE = "extensionResponse";
        public static readonly string PING_PONG = "pingPong";

        internal SFSEvent(Dictionary<string, object> args) : base(args) { }
    }
}
