/*
 * One group of the Rummy hand: its card views under the cards container, in order, and a label
 * naming what the group makes (Pure Seq, Sequence, Set or Invalid, from CardUtils). While a card is
 * dragged, a group the card overlaps reports itself to CardsSorter and shows a dummy card where the
 * dragged card would go: at the card's own place in the group it came from, at the end elsewhere.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class CardGroupView : MonoBehaviour
    {
        [SerializeField] private Transform cardsContainer;
        [SerializeField] private Image label;
        [SerializeField] private TextMeshProUGUI labelText;

        /// <summary>
        /// The group's cards in order. A dragged card stays listed until RemoveCard, so its place is
        /// known while it is out of the container.
        /// </summary>
        private readonly List<CardView> _cardViews = new List<CardView>();
        private CardView _draggedCard;
        private GameObject _dummy;

        public void AddCards(List<Card> cards, Card jokerCard, bool isClickable)
        {
            foreach (Card card in cards)
            {
                AddCard(card, jokerCard, isClickable);
            }
        }

        public void AddCard(Card card, Card jokerCard)
        {
            AddCard(card, jokerCard, true);
        }

        private void AddCard(Card card, Card jokerCard, bool isClickable)
        {
            CardView cardView = Instantiate(Contexts.sharedInstance.rummy.rummyConfigs.value.card, cardsContainer, false);
            cardView.Bind(card, jokerCard, isClickable);
            _cardViews.Add(cardView);
        }

        /// <summary>
        /// Drops the card from the group's list; the dragged view itself is destroyed by CardsSorter.
        /// </summary>
        public void RemoveCard(Card card, Card jokerCard)
        {
            _cardViews.Remove(_cardViews.Find(x => x.Card == card));
        }

        public List<CardView> GetCardsViews()
        {
            return _cardViews;
        }

        /// <summary>
        /// A pure sequence, sequence or set counts only when its flag says so (for a sequence: the
        /// hand has a pure sequence; for a set: it has two sequences, one of them pure); until then
        /// its label shows the alert colour.
        /// </summary>
        public void UpdateLabel(Card jokerCard, bool pureSequenceValid, bool sequenceValid, bool setValid)
        {
            RummyConfigs configs = Contexts.sharedInstance.rummy.rummyConfigs.value;
            List<Card> cards = _cardViews.Select(x => x.Card).ToList();
            if (CardUtils.IsPureSequence(cards))
            {
                SetLabel("Pure Seq", pureSequenceValid ? configs.ColorValid : configs.ColorAlert);
            }
            else if (CardUtils.IsSequence(cards, jokerCard))
            {
                SetLabel("Sequence", sequenceValid ? configs.ColorValid : configs.ColorAlert);
            }
            else if (CardUtils.IsSet(cards, jokerCard))
            {
                SetLabel("Set", setValid ? configs.ColorValid : configs.ColorAlert);
            }
            else
            {
                SetLabel("Invalid", configs.ColorInvalid);
            }
        }

        private void SetLabel(string text, Color color)
        {
            labelText.text = text;
            label.color = color;
        }

        public void OnCardDrag(CardView cardView)
        {
            _draggedCard = cardView;
            if (GetComponent<RectTransform>().RectOverlaps(cardView.GetComponent<RectTransform>()))
            {
                CardsSorter.Instance.OnGroupMatched(this);
            }
        }

        public void SetDummyActive(bool active, CardGroupView fromGroup)
        {
            if (!_dummy)
            {
                _dummy = Instantiate(Contexts.sharedInstance.rummy.rummyConfigs.value.dummyCard, transform, false);
            }

            // A hidden dummy waits outside the cards container, so it never counts among the cards.
            _dummy.SetActive(active);
            _dummy.transform.SetParent(active ? cardsContainer : transform, false);
            if (active && fromGroup == this)
            {
                _dummy.transform.SetSiblingIndex(_cardViews.IndexOf(_draggedCard));
            }
        }

        /// <summary>
        /// Puts a dragged card back at its own place in this group.
        /// </summary>
        public void SetBack(CardView cardView)
        {
            cardView.transform.SetParent(cardsContainer, false);
            cardView.transform.SetSiblingIndex(_cardViews.IndexOf(cardView));
        }
    }
}
