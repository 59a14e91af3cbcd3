/*
 * Bundles five systems that share one Contexts instance into a single Feature, registered in a
 * fixed order.
 */
namespace Offline
{
public sealed class OfflineSystems : Feature
{
    public OfflineSystems(Contexts contexts)
    {
        // Added first, so initialization is registered ahead of the systems below.
        Add(new InitializeOfflineSystem(contexts));
        Add(new ObjectMessageSendSystem(contexts));
        Add(new RobotSystem(contexts));
        Add(new WinUISystem(contexts));
        Add(new LeaveRoomSystem(contexts));
    }
}
}
