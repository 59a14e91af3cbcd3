/*
 * Feature collecting the online-only systems: network initialization, room join, object-message
 * sending, notifications, leaving the room and disconnect handling.
 */
using Entitas;

namespace Ludo
{
    public sealed class NetworkSystems : Feature
    {
        public NetworkSystems(Contexts contexts)
        {
            Add(new InitializeNetworkSystem(contexts));
            Add(new LudoJoinRoomSystem(contexts));
            Add(new Sources.Systems.Common.Network.ObjectMessageSendSystem(contexts));
            Add(new LudoNotificationSystem(contexts));
            Add(new LeaveRoomSystem(contexts));
            Add(new DisconnectedSystem(contexts));
        }
    }
}
