/*
 * Pushes each player's token state into that player's token views whenever the token list or view
 * slot changes. Every token is forwarded together with the player's board slot, so one view can
 * place the token relative to its owner's seat.
 */
using System.Collections.Generic;
using Entitas;
using static UnityEngine.Object;

namespace Ludo
{
    public class TokenMoveSystem : ReactiveSystem<LudoEntity>
    {
        public TokenMoveSystem(Contexts contexts) : base(contexts.ludo) { }


        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var slot = entity.viewIndex.value;
                var playerView = entity.ludoPlayerView.value;
                var views = playerView.tokenViews;
                // token.id is used directly as an index into tokenViews, so every token id must be
                // a valid position in that list.
                entity.tokens.Value.ForEach(token => views[token.id].ValueChanged(token, slot));
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasTokens && entity.hasViewIndex;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player,
                    LudoMatcher.LudoPlayerView,
                    LudoMatcher.ViewIndex, 
                    LudoMatcher.Tokens)
                .AddedOrRemoved());
        }
    }
}
