/*
 * Reacts to entities losing the Player flag, as set by the "user_leaved" response and
 * RemovePlayer. If the player had a seat, its view is marked empty and the entity is flagged for
 * destruction.
 */
using System.Collections.Generic;
using Common;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;

namespace Ludo
{
    public class PlayerLeaveSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public PlayerLeaveSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                Debug.Log("Player Leved..");
                entity.ludoPlayerView.value.SetPlayer(false);
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Players that were never seated are ignored here, so they are not flagged for
            // destruction by this system.
            return entity.hasLudoPlayerView;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.Player.Removed());
        }
    }
}
