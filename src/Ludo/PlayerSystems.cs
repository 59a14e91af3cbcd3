/*
 * Feature holding the player systems. PlayerVariableSystem is added first, so the components it
 * replaces are picked up by the later reactive systems in the same execute pass.
 */
namespace Ludo
{
    public sealed class PlayerSystems : Feature
    {
        public PlayerSystems(Contexts contexts)
        {
            Add(new PlayerVariableSystem(contexts));

            Add(new AddPlayerSystem(contexts));
            Add(new PrivateRoomPlayerSystem(contexts));
            Add(new ChangePlayerChipsSystem(contexts));
            Add(new PlayerLeaveSystem(contexts));
            Add(new EnableDiceSystem(contexts));
            Add(new PlayerProgressSystem(contexts));
            Add(new RollDiceAnimationSystem(contexts));
            Add(new TokensHintAnimationSystem(contexts));

            Add(new TokenMoveSystem(contexts));
        }
    }
}
