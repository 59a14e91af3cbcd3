/*
 * Holds the local player's hand as CardGroupView children and keeps it in step with a string of
 * groups separated by "|", each group holding card codes separated by ",". UpdateUI rebuilds the
 * groups from such a string and relabels them with meld validity. Group, discard, declare, confirm
 * and drag actions rebuild that string from the current views minus any selected cards, redraw the
 * hand, and send the string to the server through NetworkEntityService. A drag shares state across
 * OnCardBeginDrag, OnGroupMatched and OnCardEndDrag through three fields, so these run in that
 * order within one drag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Rummy
{
    public class CardsSorter : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; DistributeCardManager reaches the hand through it.
        /// </summary>
        public static CardsSorter Instance;

        /// <summary>
        /// The group recorded on the first OnGroupMatched call after a drag begins; it is treated
        /// as the card's source when the drag ends.
        /// </summary>
        private CardGroupView _fromGroup;
        /// <summary>
        /// The group now showing the dummy placeholder; it is reset to null when a drag begins.
        /// </summary>
        private CardGroupView _matchedGroup;
        
        private CardView _draggedCard;

        private void Awake() { Instance = this; }

        public void InitializeCards(string cardsString) { UpdateUI(cardsString); }

        public void UpdateCards(string cardsString, bool isClickable) { UpdateUI(cardsString, isClickable); }

        private void UpdateUI(string cardGroupString, bool isClickable = true)
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            CardGroupView cardGroupViewPrefab = context.rummyConfigs.value.cardGroupView;
            // Selection and all existing views are cleared before the early returns below, so a
            // missing joker card or an empty string leaves an empty hand.
            context.ClearSelectedCards();
            transform.Clear();
            transform.parent.Clear<CardView>();

            if (!context.roomEntity.hasJokerCard || string.IsNullOrWhiteSpace(context.roomEntity.jokerCard.Value)) { return; }

            if (string.IsNullOrWhiteSpace(cardGroupString)) { return; }

            Card jokerCard = context.cards.value.GetCard(context.roomEntity.jokerCard.Value);
            // For example, "a,b|c" becomes two groups, one of two cards and one of one card.
            var cardsByGroups = cardGroupString.Split('|')
                                               .Select(x => context.cards.value.GetCards(x))
                                               .ToList();

            var i = 1;
            foreach (List<Card> cards in cardsByGroups)
            {
                CardGroupView cardGroupView = Instantiate(cardGroupViewPrefab, transform, false);
                cardGroupView.name = $"Group {i++}";
                cardGroupView.AddCards(cards, jokerCard, isClickable);
            }

            UpdateLabel(cardsByGroups);
        }

        private void UpdateLabel(IReadOnlyCollection<List<Card>> cards)
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            Card jokerCard = context.cards.value.GetCard(context.roomEntity.jokerCard.Value);
            // IsSequence also accepts a pure sequence, so one pure and one impure sequence give a
            // count of 2 and make declaring valid.
            var hasPureSequence = cards.Any(CardUtils.IsPureSequence);
            var sequenceCount = cards.Count(x => CardUtils.IsSequence(x, jokerCard));
            var declareValid = hasPureSequence && sequenceCount > 1;

            CardGroupView[] cardGroupViews = transform.GetComponentsInChildren<CardGroupView>();
            foreach (CardGroupView cardGroupView in cardGroupViews)
            {
                cardGroupView.UpdateLabel(jokerCard, true, hasPureSequence, declareValid);
            }
        }

        public void OnGroupClick()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            if (!context.hasSelectedCards) { return; }
            List<CardView> selectedCards = context.selectedCards.Value;
            // The remaining groups lose the selected cards and any group left empty is dropped;
            // the selected cards are then appended as a new last group.
            var cardGroups = CreateCardGroups(selectedCards);
            cardGroups.Add(selectedCards);

            var cardsString = ToSeparatedString(cardGroups);
            UpdateUI(cardsString);

            context.ClearSelectedCards();
            var data = new SFSObject();
            data.PutUtfString("cards", cardsString);
            NetworkEntityService.Singleton
                                .CreateObjectMessageEntity(CommandType.CardGroupUpdate, data);
        }

        public void OnDiscardClick()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            if (!context.hasSelectedCards) { return; }
            List<CardView> selectedCards = context.selectedCards.Value;
            // Discarding needs exactly one selected card.
            if (selectedCards.Count != 1) { return; }

            List<IEnumerable<CardView>> cardGroups = CreateCardGroups(selectedCards);
            CardView selectedCard = selectedCards.Single();
            // The card is moved out of its group and tweened to the discard pile over 0.5 seconds,
            // then destroyed when the tween completes.
            selectedCard.transform.SetParent(transform.parent);
            selectedCard.SetUnselect();
            selectedCard.transform.DOMove(context.refs.Value.discardPile.transform.position, 0.5f).OnComplete(() => { Destroy(selectedCard.gameObject); });

            var cardsString = ToSeparatedString(cardGroups);
            UpdateUI(cardsString);

            context.ReplaceSelectedCards(new List<CardView>());
            var data = new SFSObject();
            string discardCard = selectedCard.Card.StringCard;
            data.PutUtfString("card", discardCard);
            data.PutUtfString("cards", cardsString);
            NetworkEntityService.Singleton
                                .CreateObjectMessageEntity(CommandType.DiscardCard, data);
        }

        public void OnDeclareClick()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            List<CardView> selectedCards;
            // In the Declaring state no card is discarded, and only the current groups are sent.
            if (context.roomEntity.gameState.value == "Declaring") { selectedCards = new List<CardView>(); }
            else
            {
                if (!context.hasSelectedCards) { return; }
                selectedCards = context.selectedCards.Value;
                if (selectedCards.Count != 1) { return; }
            }

            List<IEnumerable<CardView>> cardGroups = CreateCardGroups(selectedCards);

            var cardsString = ToSeparatedString(cardGroups);
            UpdateUI(cardsString);

            context.ReplaceSelectedCards(new List<CardView>());
            var data = new SFSObject();
            if (selectedCards.Any())
            {
                CardView selectedCard = selectedCards.Single();
                selectedCard.transform.SetParent(transform.parent);
                selectedCard.SetUnselect();
                selectedCard.transform.DOMove(context.refs.Value.discardPile.transform.position, 0.5f).OnComplete(() => { Destroy(selectedCard.gameObject); });
                string discardCard = selectedCard.Card.StringCard;
                data.PutUtfString("card", discardCard);
            }

            data.PutUtfString("cards", cardsString);
            NetworkEntityService.Singleton
                                .CreateObjectMessageEntity(CommandType.Declare, data);
        }

        /// <summary>
        /// Sends every group unchanged with a confirm flag, using the same Declare command as
        /// OnDeclareClick.
        /// </summary>
        public void OnConfirmClick()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            var cardsString = ToSeparatedString(CreateCardGroups(new List<CardView>()));
            UpdateUI(cardsString);

            context.ReplaceSelectedCards(new List<CardView>());
            var data = new SFSObject();
            data.PutUtfString("cards", cardsString);
            data.PutBool("confirm", true);
            NetworkEntityService.Singleton
                                .CreateObjectMessageEntity(CommandType.Declare, data);
        }

        public void OnDropClick()
        {
            NetworkEntityService.Singleton
                                .CreateObjectMessageEntity(CommandType.Drop);
        }

        private static string ToSeparatedString(IEnumerable<IEnumerable<CardView>> cardGroups)
        {
            // Produces the same "|" and "," format that UpdateUI parses, so the server receives
            // and returns one shape.
            return string.Join("|", cardGroups.Select(x => string.Join(",", x.Select(y => y.Card.StringCard))));
        }

        /// <summary>
        /// Except also removes duplicates within a group; groups left empty are filtered out so
        /// they disappear on redraw.
        /// </summary>
        private List<IEnumerable<CardView>> CreateCardGroups(IReadOnlyCollection<CardView> selectedCards)
        {
            return transform.GetComponentsInChildren<CardGroupView>()
                            .Select(cardGroup => cardGroup.GetCardsViews().Except(selectedCards))
                            .Where(cardGroup => cardGroup.Any())
                            .ToList();
        }

        /// <summary>
        /// Needs at least one non-empty group; it returns the world position of the last card in
        /// the last group.
        /// </summary>
        public Vector3 CardPositionToTake()
        {
            List<IEnumerable<CardView>> cardGroups = CreateCardGroups(new List<CardView>());
            IEnumerable<CardView> lastCardGroup = cardGroups.Last();
            CardView lastCard = lastCardGroup.Last();
            return lastCard.transform.position;
        }
        
        public void OnCardDrag(CardView cardView)
        {
            CardGroupView[] cardGroupViews = transform.GetComponentsInChildren<CardGroupView>();
            foreach (CardGroupView cardGroupView in cardGroupViews)
            {
                cardGroupView.OnCardDrag(cardView);
            }
        }

        public void OnCardBeginDrag(CardView cardView)
        {
            _draggedCard = cardView;
            // The card is moved to the parent so it leaves its group's layout while it is dragged.
            cardView.transform.SetParent(transform.parent);

            // Resetting this makes the next OnGroupMatched call record the source group.
            _matchedGroup = null;
            CardGroupView[] cardGroupViews = transform.GetComponentsInChildren<CardGroupView>();
            foreach (CardGroupView cardGroupView in cardGroupViews)
            {
                cardGroupView.OnCardDrag(cardView);
            }
        }

        public void OnGroupMatched(CardGroupView cardGroupView)
        {
            // On the first match, source and target are the same group and the dummy is shown
            // there.
            if (_matchedGroup == null)
            {
                cardGroupView.SetDummyActive(true, cardGroupView);
                _fromGroup = cardGroupView;
                _matchedGroup = cardGroupView;
            }
            else if (_matchedGroup != cardGroupView)
            {
                Debug.Log("Matched " + cardGroupView.name);
                _matchedGroup.SetDummyActive(false, _fromGroup);
                _matchedGroup = cardGroupView;
                _matchedGroup.SetDummyActive(true, _fromGroup);
                RefreshUI();
            }
        }

        public void OnCardEndDrag(CardView cardView)
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            Card jokerCard = context.cards.value.GetCard(context.roomEntity.jokerCard.Value);

            // The discard zone is checked before the show spot, and both require that it is the
            // player's turn and a card has been requested.
            if (CheckIsDiscard(cardView))
            {
                context.SetSelectedCard(cardView);
                OnDiscardClick();
                return;
            }

            if (CheckIsShow(cardView))
            {
                context.SetSelectedCard(cardView);
                OnDeclareClick();
                return;
            }

            if (_matchedGroup == null) { return; }

            // On a move between groups, the models are updated and the dragged view is destroyed;
            // the coroutine then rebuilds the hand and sends the new groups.
            if (_fromGroup != _matchedGroup)
            {
                _fromGroup.RemoveCard(cardView.Card, jokerCard);
                _matchedGroup.AddCard(cardView.Card, jokerCard);
                if (_draggedCard) { Destroy(_draggedCard.gameObject); }
                RefreshUI();
                StartCoroutine(UpdateGroup());
            }
            else
            {
                // When the card is dropped on its own group, it returns to that group and the
                // dummy is hidden.
                _fromGroup.SetBack(_draggedCard);
                _fromGroup.SetDummyActive(false, null);
                RefreshUI();
            }
        }

        private bool CheckIsDiscard(CardView cardView)
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            if (!context.IsMyTurnAndCardRequested()) { return false; }

            DiscardPile discardPile = context.refs.Value.discardPile;
            return discardPile.RectOverlaps(cardView.GetComponent<RectTransform>());
        }

        private bool CheckIsShow(CardView cardView)
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            if (!context.IsMyTurnAndCardRequested()) { return false; }

            var showSpot = context.refs.Value.showSpot;
            return showSpot.RectOverlaps(cardView.GetComponent<RectTransform>());
        }

        private void RefreshUI()
        {
            // Deactivating and then reactivating the object runs OnDisable and OnEnable on it and
            // its children again.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        private System.Collections.IEnumerator UpdateGroup()
        {
            // Destroy takes effect only after the current frame's updates, so waiting until the
            // end of the frame keeps the dragged card out of the groups read below.
            yield return new WaitForEndOfFrame();

            RummyContext context = Contexts.sharedInstance.rummy;
            var cardsString = ToSeparatedString(CreateCardGroups(new List<CardView>()));
            UpdateUI(cardsString);
            var data = new SFSObject();
            data.PutUtfString("cards", cardsString);
            NetworkEntityService.Singleton
                                .CreateObjectMessageEntity(CommandType.CardGroupUpdate, data);
            context.ReplaceSelectedCards(new List<CardView>());
        }
    }
}
