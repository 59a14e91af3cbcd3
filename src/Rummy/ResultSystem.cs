/*
 * Drives the result panel and winner effects. It refreshes ResultManager when a player gains or
 * loses the full winner component set, or when LastHand changes. For a winner it turns on the
 * particles and crown and plays a success or game-over sound, depending on whether the winner is
 * the local player. On ResetGame it turns off every player's winning particles.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class ResultSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<RummyEntity> _players;

        public ResultSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
            _players = contexts.rummy.GetGroup(RummyMatcher.AllOf(RummyMatcher.Player));
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // The panel refreshes for any collected player, including one collected because a
                // winner component was removed.
                if (entity.isPlayer)
                {
                    Panel<ResultManager>.Instance.Update();
                    // Removal triggers also collect entities, so the full component set is
                    // rechecked before the effects are shown.
                    if (entity.isWinner && entity.hasPlayerView && entity.hasPlayerPoints && entity.hasWinningAmount)
                    {
                        entity.playerView.Value.winningParticles.SetActive(true);
                        entity.playerView.Value.crownImage.SetActive(true);
                        AudioService.Singleton.Play(entity.isPlayerSelf ? SoundType.Success : SoundType.GameOver);
                    }
                }

                if (entity.hasLastHand)
                {
                    Panel<ResultManager>.Instance.Update();
                }

                // ResetGame may be on a non-player entity, so the reset walks the Player group
                // instead of using the collected entity.
                if (entity.isResetGame)
                {
                    foreach (var player in _players)
                    {
                        if (player.hasPlayerView)
                        {
                            player.playerView.Value.winningParticles.SetActive(false);
                        }
                    }
                }
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return true;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(
                RummyMatcher.AllOf(
                    RummyMatcher.Player,
                    RummyMatcher.PlayerView,
                    RummyMatcher.Winner,
                    RummyMatcher.PlayerPoints,
                    RummyMatcher.WinningAmount).AddedOrRemoved(),
                RummyMatcher.LastHand.AddedOrRemoved(),
                RummyMatcher.ResetGame.Added());
        }
    }
}
