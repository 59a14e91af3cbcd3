/*
 * Plays a coin-collect sound and a coin-flight effect from a player's profile picture to the pot
 * label for every positive bet command, then destroys the command.
 */
using System.Collections.Generic;
using Common;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;

namespace Ludo
{
    public class PlayerBetAnimationSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public PlayerBetAnimationSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // The pot label is read from the unique potAmount component, and its position is the
            // target of every coin flight.
            var potAmount = _contexts.ludo.potAmount.value;
            entities.ForEach(entity =>
            {
                // The bet's id must match an existing player that has a view, because the profile
                // picture position is read from that view.
                var playerEntity = _contexts.ludo.GetEntityWithPlayerId(entity.playerBetCommand.id);
                AudioService.Singleton.Play(SoundType.CollectCoins);
                ParticleManager.Instance.PlayCoinsMove(playerEntity.ludoPlayerView.value.profilePicImage.transform.position,
                    potAmount.transform.position,
                    7);
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Bets of 0 or less are not collected here, so this system neither animates nor
            // destroys them.
            return entity.hasPlayerBetCommand && entity.playerBetCommand.bet > 0;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.PlayerBetCommand);
        }
    }
}
