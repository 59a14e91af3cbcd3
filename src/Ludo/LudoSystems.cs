/*
 * Top-level feature for the ludo scene, with systems running in the order added. Button handling
 * comes first. Then either the offline or the network systems are added, chosen once from
 * GameData.Offline at construction, followed by room, player, UI, event, shared network, destroy
 * and teardown features.
 */
using Offline;

namespace Ludo
{
    public sealed class LudoSystems : Feature
    {
        public LudoSystems(Contexts contexts)
        {
            Add(new ButtonClickHandleSystem(contexts));
            if (GameData.Offline)
            {
                Add(new OfflineSystems(contexts));
            }
            else
            {
                Add(new NetworkSystems(contexts));
            }

            Add(new RoomSystems(contexts));
            Add(new PlayerSystems(contexts));
            Add(new UiSystems(contexts));
            Add(new LudoEventSystems(contexts));
            Add(new NetworkEventSystems(contexts));
            Add(new SFSCommonSystem(contexts));
            Add(new DestroySystem(contexts));
            Add(new TearDownSystem(contexts));
        }
    }
}
