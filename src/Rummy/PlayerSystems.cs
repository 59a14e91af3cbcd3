/*
 * Bundles the Rummy player systems into one Feature, run in the order added. AddPlayerSystem comes
 * before ChangePlayerChipsSystem, whose filter needs the view AddPlayerSystem creates.
 */
namespace Rummy
{
    public sealed class PlayerSystems : Feature
    {
        public PlayerSystems(Contexts contexts)
        {
            Add(new PlayerVariableSystem(contexts));
            Add(new AddPlayerSystem(contexts));
            Add(new PlayerSelfCardShowSystem(contexts));
            Add(new ChangePlayerChipsSystem(contexts));
            Add(new PlayerLeaveSystem(contexts));
            Add(new PlayerActiveStateChangeSystem(contexts));
            Add(new PlayerProgressSystem(contexts));
        }
    }
}
