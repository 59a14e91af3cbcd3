/*
 * Turns one boot-collection command into one bet command for each active player, all with the same
 * amount. The bet entities it creates are then handled by the bet animation system.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    public class CollectBootSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        /// <summary>
        /// Only players that have a view and are active are charged the boot.
        /// </summary>
        private readonly IGroup<LudoEntity> _activePlayers;

        public CollectBootSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            _activePlayers = contexts.ludo.GetGroup(LudoMatcher.AllOf(
                    LudoMatcher.Player, 
                    LudoMatcher.LudoPlayerView, 
                    LudoMatcher.PlayerActive)
            );
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var bootAmount = entity.collectBootCommand.value;

                // For example, a boot of 50 with three active players creates three bet entities
                // of 50 each. The new entities carry no Player component, so the group being
                // iterated does not change.
                foreach (var player in _activePlayers)
                {
                    var betEntity = _contexts.ludo.CreateEntity();
                    betEntity.AddPlayerBetCommand(player.playerId.Value, bootAmount);
                }

                // The command is consumed once its bets have been created.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasCollectBootCommand;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.CollectBootCommand));
        }
    }
}
