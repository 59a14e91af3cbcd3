/*
 * Updates the dice face of a player's view with the player's last dice number whenever a player
 * entity holding view, dice number and roll flag is collected.
 */
using System.Collections.Generic;
using Entitas;
using static UnityEngine.Object;

namespace Ludo
{
    public class RollDiceAnimationSystem : ReactiveSystem<LudoEntity>
    {
        public RollDiceAnimationSystem(Contexts contexts) : base(contexts.ludo) { }

     
        protected override void Execute(List<LudoEntity> entities)
        {
            // The collector also fires on removal, but Filter drops any entity that no longer has
            // every component, so the view is only updated while all four are present.
            entities.ForEach(entity =>
            {
                var playerView = entity.ludoPlayerView.value;
                playerView.diceView.SetDiceNumber(entity.lastDiceNumber.Value);
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasLastDiceNumber && entity.isRollDice;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(
                LudoMatcher.Player,
                LudoMatcher.LudoPlayerView, 
                LudoMatcher.LastDiceNumber, 
                LudoMatcher.RollDice)
                .AddedOrRemoved());
        }
    }
}
