/*
 * Runs stake, result, pot and countdown UI systems in order. CollectBootSystem comes before
 * PlayerBetAnimationSystem, so bet entities it creates are animated in the same pass.
 */
using Entitas;

namespace Ludo
{
    public sealed class UiSystems : Feature
    {
        public UiSystems(Contexts contexts)
        {
            Add(new CollectBootSystem(contexts));
            Add(new WinParticlesEmitSystem(contexts));
            Add(new PlayerBetAnimationSystem(contexts));
            Add(new PotPointsDisplaySystem(contexts));
            Add(new CountDownTimerSystem(contexts));
        }
    }
}
