/*
 * Animates another player's discard. For each DiscardCardCommand it spawns a face-up card view
 * bound to the discarded card and the room joker. DOTween moves the view over 0.5 seconds from
 * that player's seat to the discard pile, then it is destroyed. The local player's own discards
 * are not animated here.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using Sfs2X.Entities.Data;

namespace Rummy
{
    public class DiscardCardMoveSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _context;

        public DiscardCardMoveSystem(Contexts context) : base(context.rummy)
        {
            _context = context;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var command = entity.discardCardCommand;
                var playerId = command.PlayerId;
                var card = command.Card;
                
                var rummy = _context.rummy;
                var refs = rummy.refs.Value;
                var spawnArea = refs.spawnArea;
                
                var player = rummy.GetEntityWithPlayerId(playerId);
                // The joker is resolved before binding so the view can mark jokers, which means
                // the room must already hold a JokerCard value.
                var jokerCard = rummy.cards.value.GetCard(rummy.roomEntity.jokerCard.Value);
                
                if(player.isPlayerSelf) return;
                
                var cardView = rummy.rummyConfigs.value.card;
                // The view is created under spawnArea with worldPositionStays false, then placed
                // at the seat's world position below.
                var cardViewObject = Object.Instantiate(cardView, spawnArea, false);
                cardViewObject.Bind(rummy.cards.value.GetCard(card), jokerCard, true);

                var from = player.playerView.Value.transform;
                var to = refs.discardPile.transform;
                
                cardViewObject.transform.position = from.position;
                // The view is destroyed in OnComplete, so each animation removes its own temporary
                // object. The pile's shown card is set separately from the room's DiscardPile
                // value.
                cardViewObject.transform.DOMove(to.position, 0.5f)
                    .OnComplete(() => { Object.Destroy(cardViewObject.gameObject); });
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasDiscardCardCommand;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.DiscardCardCommand);
        }
    }
}
