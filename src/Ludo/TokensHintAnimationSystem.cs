/*
 * Refreshes the local player's token views with hint state each time that player's token list
 * changes. It decides whether a move can be made automatically and passes that decision, with the
 * seat slot, to every token view.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using static UnityEngine.Object;

namespace Ludo
{
    public class TokensHintAnimationSystem : ReactiveSystem<LudoEntity>
    {
        public TokensHintAnimationSystem(Contexts contexts) : base(contexts.ludo) { }


        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var playerView = entity.ludoPlayerView.value;
                var views = playerView.tokenViews;
                var tokens = entity.tokens.Value;
                // True only when exactly one token is hinted. For example, one hinted token gives
                // true, while zero or two hinted tokens give false.
                var autoMove = tokens.Count(token => token.hint) == 1;
                var slot = entity.viewIndex.value;
                tokens.ForEach(token => views[token.id].SyncToken(token, slot, autoMove));
                
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Only the local player's entity passes, so other players' tokens never get hint or
            // auto-move handling here.
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasTokens && entity.isPlayerSelf;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(
                    LudoMatcher.Player, 
                    LudoMatcher.LudoPlayerView, 
                    LudoMatcher.Tokens,
                    LudoMatcher.PlayerSelf)
                .AddedOrRemoved());
        }
    }
}
