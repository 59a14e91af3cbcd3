/*
 * Updates the joker image. When a non-blank JokerCard value is added or replaced, its card is
 * looked up, and that card's image becomes the sprite of the joker image reference.
 */
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    public class JokerCardSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public JokerCardSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.JokerCard);
        }

        protected override bool Filter(RummyEntity entity)
        {
            // Blank values are skipped, leaving the previous joker sprite shown.
            return entity.hasJokerCard && !string.IsNullOrWhiteSpace(entity.jokerCard.Value);
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                _contexts.rummy.refs.Value.jokerCard.sprite =
                    _contexts.rummy.cards.value.GetCard(entity.jokerCard.Value).image;
            });
        }
    }
}
