/*
 * Shows the top discard. When the room's DiscardPile value is added or replaced and is not blank,
 * the matching card is looked up and set on the discard-pile view.
 */
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    public class DiscardPileSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public DiscardPileSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.DiscardPile);
        }

        protected override bool Filter(RummyEntity entity)
        {
            // Blank or whitespace values are skipped, so an empty pile leaves the last shown card
            // in place.
            return entity.hasDiscardPile && !string.IsNullOrWhiteSpace(entity.discardPile.Value);
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var discardPile = _contexts.rummy.refs.Value.discardPile;
                var card = _contexts.rummy.cards.value.GetCard(entity.discardPile.Value);
                discardPile.SetCard(card);
            });
        }
    }
}
