/*
 * Builds the Dashboard feature from its systems. Entitas runs each phase in the order the systems
 * are added, so the connection setup initializes first.
 */
using Entitas;
using Sources.Systems.Common.Network;

public sealed class DashboardSystems : Feature
{
    public DashboardSystems(Contexts contexts)
    {
        Add(new InitializeDashboardConnectionSystem(contexts));
        Add(new DisconnectedSystem(contexts));
        Add(new ObjectMessageSendSystem(contexts));
        Add(new NetworkEventSystems(contexts));
        Add(new DestroySystem(contexts));
        Add(new SFSCommonSystem(contexts));
        Add(new DashboardTearDownSystem(contexts));
    }
}
