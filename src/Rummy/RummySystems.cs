/*
 * Assembles the Rummy game's systems in a fixed order: network, room, game over, UI, player and
 * event systems, then the common SFS system, entity destruction and teardown.
 */
namespace Rummy
{
    public sealed class RummySystems : Feature
    {
        public RummySystems(Contexts contexts)
        {
            Add(new NetworkSystems(contexts));
            
            Add(new RoomSystems(contexts));

            Add(new GameOverSystem(contexts));

            Add(new UiSystems(contexts));
            Add(new PlayerSystems(contexts));
            Add(new RummyEventSystems(contexts));
            Add(new NetworkEventSystems(contexts));

            Add(new SFSCommonSystem(contexts));
            Add(new DestroySystem(contexts));
            Add(new TearDownSystem(contexts));
        }
    }
}
