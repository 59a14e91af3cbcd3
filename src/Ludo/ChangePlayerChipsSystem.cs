/*
 * Pushes a player's chip count onto that player's seat view whenever PlayerChips is replaced, or
 * when a player holding chips first gets its LudoPlayerView. Players without Slot or a linked view
 * are filtered out.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    public class ChangePlayerChipsSystem : ReactiveSystem<LudoEntity>
    {
        public ChangePlayerChipsSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity => { entity.ludoPlayerView.value.SetPlayerChips(entity.playerChips.value); });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasSlot && entity.isPlayer && entity.hasLudoPlayerView;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.PlayerChips));
        }
    }
}
