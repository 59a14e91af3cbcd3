/*
 * Turns the roll-dice button of each seated player on or off. Only the local player's button is
 * enabled, and only while EnableRoll is set.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    public class EnableDiceSystem : ReactiveSystem<LudoEntity>
    {
        public EnableDiceSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity => { entity.ludoPlayerView.value.diceView.ButtonEnable(entity.isPlayerSelf && entity.isEnableRoll); });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            // AddedOrRemoved makes clearing EnableRoll re-run Execute, which then disables the
            // button.
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.EnableRoll).AddedOrRemoved());
        }
    }
}
