/*
 * Refreshes the local player's hand in CardsSorter when their cards, packed flag or declared flag
 * is added or removed. It passes a flag that is true only if the player has not packed, has not
 * declared and is active.
 */
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    public class PlayerSelfCardShowSystem : ReactiveSystem<RummyEntity>
    {
        public PlayerSelfCardShowSystem(Contexts contexts) : base(contexts.rummy) { }

        protected override void Execute(List<RummyEntity> entities)
        {
            // A change to the active flag alone does not trigger this. Its value is only read when
            // one of the other three changes.
            entities.ForEach(entity =>
                CardsSorter.Instance.UpdateCards(entity.playerCards.value,
                    !entity.isPlayerPack && !entity.isDeclared && entity.isPlayerActive));
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.isPlayer;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(
                RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerSelf, RummyMatcher.PlayerCards).AddedOrRemoved(),
                RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerSelf, RummyMatcher.PlayerPack).AddedOrRemoved(),
                RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerSelf, RummyMatcher.Declared).AddedOrRemoved());
        }
    }
}
