/*
 * Animates a card being taken. For each TakeCardCommand it spawns a temporary card, moves it over
 * 0.5 seconds from the discard pile or stock to the taker, then destroys it. The card is shown
 * face up when it comes from the discard pile or goes to the local player, and as a card back
 * otherwise, so other players' stock draws stay hidden.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Rummy
{
    public class TakeCardMoveSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _context;

        public TakeCardMoveSystem(Contexts context) : base(context.rummy)
        {
            _context = context;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var command = entity.takeCardCommand;
                var playerId = command.PlayerId;
                var from = command.From;
                var card = command.Card;
                
                var rummy = _context.rummy;
                var refs = rummy.refs.Value;
                var spawnArea = refs.spawnArea;
                
                var player = rummy.GetEntityWithPlayerId(playerId);
                var jokerCard = rummy.cards.value.GetCard(rummy.roomEntity.jokerCard.Value);
                
                GameObject cardViewObject;
                
                // For example, an opponent drawing from Stock gets the back prefab, while the same
                // draw from Discard shows the face, since that card was already visible.
                if (from == "Discard" || player.isPlayerSelf)
                {
                    var cardView = rummy.rummyConfigs.value.card;
                    var view = Object.Instantiate(cardView, spawnArea, false);
                    view.Bind(rummy.cards.value.GetCard(card), jokerCard, true);
                    cardViewObject = view.gameObject;
                }
                else
                {
                    cardViewObject = Object.Instantiate(rummy.rummyConfigs.value.backCardPrefab, spawnArea, false);
                }

                // Any source other than "Discard" starts from the stock position.
                var fromPosition = from == "Discard" ? refs.discardPile.transform : refs.stack;
                var destinationPosition = 
                    player.isPlayerSelf ? CardsSorter.Instance.CardPositionToTake() : player.playerView.Value.transform.position;
                
                cardViewObject.transform.position = fromPosition.position;
                cardViewObject.transform.DOMove(destinationPosition, 0.5f)
                    .OnComplete(() => { Object.Destroy(cardViewObject); });
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasTakeCardCommand;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.TakeCardCommand);
        }
    }
}
