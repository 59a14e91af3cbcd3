/*
 * Starts or stops a player's turn progress on their view when PlayerTurn or TurnArrangeCards is
 * added to or removed from a player with a view. It alerts the local player with a sound and
 * vibration when their turn begins.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Rummy
{
    public class PlayerProgressSystem : ReactiveSystem<RummyEntity>
    {
        public PlayerProgressSystem(Contexts context) : base(context.rummy) { }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // Either flag counts as an active turn, so removing one while the other remains
                // keeps the progress running.
                if (entity.isPlayerTurn || entity.isTurnArrangeCards)
                {
                    if (entity.isPlayerSelf)
                    {
                        AudioService.Singleton.Play(SoundType.PlayerTurn);
                        Handheld.Vibrate();
                    }
                    entity.playerView.Value.StartProgress();
                }
                else
                {
                    entity.playerView.Value.StopProgress();
                }
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            // Rechecks Player and PlayerView, because a removal trigger can collect entities that
            // have since lost them.
            return entity.isPlayer && entity.hasPlayerView;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(
                RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerView, RummyMatcher.PlayerTurn).AddedOrRemoved(),
                RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerView, RummyMatcher.TurnArrangeCards).AddedOrRemoved());
        }
    }
}
