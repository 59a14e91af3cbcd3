/*
 * Displays one card of the Rummy hand. Bind sets the sprite, the joker marker and whether the card
 * can be clicked and dragged. A click toggles the card in the context's selected cards and shows
 * the selection as a grey tint; SetUnselect clears it. Dragging moves the card with the pointer and
 * hands each step to CardsSorter, which regroups, discards or declares it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Rummy
{
    public class CardView : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private Image _cardImage;
        private Button _button;
        [SerializeField] private GameObject jokerIcon;

        public Card Card { get; private set; }

        private bool _selected;
        private bool _clickable = true;

        private void Awake()
        {
            _cardImage = GetComponent<Image>();
            _button = GetComponent<Button>();
            _button.onClick.AddListener(OnClick);
        }

        public void Bind(Card card, Card jokerCard, bool clickable)
        {
            _clickable = clickable;
            _cardImage.raycastTarget = clickable;

            // The joker marker never shows on a joker itself: with a joker as the joker card, aces
            // carry it; otherwise cards of the joker card's rank do.
            jokerIcon.SetActive(!card.joker && ((jokerCard.joker && card.cardRank == CardRankEnum.ACE) || (!jokerCard.joker && card.cardRank == jokerCard.cardRank)));

            Card = card;
            _cardImage.enabled = true;
            _cardImage.sprite = card.image;
        }

        public void SetUnselect()
        {
            _selected = false;
            UpdateUI();
        }

        private void OnClick()
        {
            if (!_clickable) return;
            RummyContext context = Contexts.sharedInstance.rummy;
            var selectedCards = context.hasSelectedCards ? new List<CardView>(context.selectedCards.Value) : new List<CardView>();
            _selected = !_selected;
            if (_selected) selectedCards.Add(this);
            else selectedCards.Remove(this);
            context.ReplaceSelectedCards(selectedCards);
            UpdateUI();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!_clickable) return;
            CardsSorter.Instance.OnCardBeginDrag(this);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!_clickable) return;
            transform.position = eventData.position;
            CardsSorter.Instance.OnCardDrag(this);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!_clickable) return;
            CardsSorter.Instance.OnCardEndDrag(this);
        }

        private void UpdateUI()
        {
            _cardImage.color = _selected ? Color.grey : Color.white;
        }
    }
}
