/*
 * The panel of card action buttons (Group, Discard, Declare, Drop, Confirm), whose clicks go to
 * CardsSorter. UpdateUI shows the buttons that the player's state and selected cards allow, and
 * runs each time the selected cards change; ResetPanel and GameOver hide them all.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class CardActionsManager : MonoBehaviour, IAnySelectedCardsListener
    {
        public static CardActionsManager Instance;

        [SerializeField] private Button btnGroup;
        [SerializeField] private Button btnDiscard;
        [SerializeField] private Button btnDeclare;
        [SerializeField] private Button btnDrop;
        [SerializeField] private Button btnConfirm;
        [SerializeField] private TextMeshProUGUI dropAmountText;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            Contexts.sharedInstance.rummy.CreateEntity().AddAnySelectedCardsListener(this);
            ResetPanel();
        }

        public void OnAnySelectedCards(RummyEntity entity, List<CardView> value)
        {
            UpdateUI();
        }

        /// <summary>
        /// Group needs two or more selected cards of a player still in the hand; Discard and Declare
        /// need one selected card after drawing on the player's turn; Drop is offered on the turn
        /// before drawing, with its amount; Confirm while the player arranges cards after a
        /// declaration and has not declared.
        /// </summary>
        public void UpdateUI()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            int selectedCount = context.hasSelectedCards ? context.selectedCards.Value.Count : 0;
            bool inHand = context.IsActiveSelf() && !context.IsMyDeclared();
            bool canDiscard = context.IsMyTurnAndCardRequested() && selectedCount == 1;
            bool canDrop = context.IsMyTurnAndCardNotRequested();

            btnGroup.gameObject.SetActive(inHand && selectedCount > 1);
            btnDiscard.gameObject.SetActive(canDiscard);
            btnDeclare.gameObject.SetActive(canDiscard);
            btnDrop.gameObject.SetActive(canDrop);
            if (canDrop)
            {
                dropAmountText.text = $"{context.GetMyDropAmount():N0}";
            }

            btnConfirm.gameObject.SetActive(context.IsMyTurnArrangeCards() && !context.IsMyDeclared());
        }

        public void ResetPanel()
        {
            btnGroup.gameObject.SetActive(false);
            btnDiscard.gameObject.SetActive(false);
            btnDeclare.gameObject.SetActive(false);
            btnDrop.gameObject.SetActive(false);
            btnConfirm.gameObject.SetActive(false);
        }

        public void GameOver()
        {
            ResetPanel();
        }
    }
}
