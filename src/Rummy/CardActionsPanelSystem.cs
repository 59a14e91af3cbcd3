/*
 * Resets or ends the card-actions panel when an entity gains ResetGame or GameOver. An entity with
 * both flags gets the reset first, then the game-over call.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class CardActionsPanelSystem : ReactiveSystem<RummyEntity>
    {
        public CardActionsPanelSystem(Contexts contexts) : base(contexts.rummy)
        {
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                if (entity.isResetGame)
                {
                    CardActionsManager.Instance.ResetPanel();
                }

                if (entity.isGameOver)
                {
                    CardActionsManager.Instance.GameOver();
                }
            });
        }

        /// <summary>
        /// Accepts every collected entity. Execute tests each flag itself, so an entity that lost
        /// both flags before running does nothing.
        /// </summary>
        protected override bool Filter(RummyEntity entity)
        {
            return true;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(
                RummyMatcher.ResetGame.Added(),
                RummyMatcher.GameOver.Added()
            );
        }
    }
}
