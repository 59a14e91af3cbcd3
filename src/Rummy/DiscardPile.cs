/*
 * Shows the top card of the discard pile and marks it with a joker icon when it is wild; it also
 * gives CardsSorter an overlap test for cards dropped on it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class DiscardPile : MonoBehaviour
    {
        [SerializeField] private Image    cardImage;
        [SerializeField] private GameObject jokerIcon;

        public void SetCard(Card card)
        {
            cardImage.enabled = true;
            cardImage.sprite = card.image;
            RummyContext context = Contexts.sharedInstance.rummy;
            Card jokerCard = context.cards.value.GetCard(context.roomEntity.jokerCard.Value);
            // The wild-rank rule matches CardUtils.IsJoker, except that a printed joker never
            // shows the icon.
            jokerIcon.SetActive(!card.joker
                                && (jokerCard.joker && card.cardRank == CardRankEnum.ACE
                                    || !jokerCard.joker && card.cardRank == jokerCard.cardRank));
        }

        public bool RectOverlaps(RectTransform cardView) { return GetComponent<RectTransform>().RectOverlaps(cardView); }
    }
}
