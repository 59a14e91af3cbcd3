/*
 * Keeps the local player's chip label in step with its PlayerChips value. The collector fires when
 * an entity first has Player, PlayerView and PlayerChips together, or when one of them is
 * replaced. Execute writes the chips for the self player only.
 */
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    public class ChangePlayerChipsSystem : ReactiveSystem<RummyEntity>
    {

        public ChangePlayerChipsSystem(Contexts contexts) : base(contexts.rummy)
        {
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // Views of other players keep whatever chips text they already show.
                if (entity.isPlayerSelf)
                {
                    entity.playerView.Value.SetPlayerChips(entity.playerChips.value);
                }
            });
        }


        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasSlot && entity.isPlayer && entity.hasPlayerView;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AllOf(
                RummyMatcher.Player,
                RummyMatcher.PlayerView,
                RummyMatcher.PlayerChips));
        }
    }
}
