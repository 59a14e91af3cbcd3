/*
 * Groups the Rummy network systems into one Feature, which runs them in the order added.
 * InitializeNetworkSystem comes first and creates the entity JoinRoomSystem reacts to.
 */
using Sources.Systems.Common.Network;

namespace Rummy
{
    public sealed class NetworkSystems : Feature
    {
        public NetworkSystems(Contexts contexts)
        {
            Add(new InitializeNetworkSystem(contexts));
            Add(new JoinRoomSystem(contexts));
            Add(new ObjectMessageSendSystem(contexts));
            Add(new NotificationSystem(contexts));
            Add(new LeaveRoomSystem(contexts));
            Add(new DisconnectedSystem(contexts));
        }
    }
}
