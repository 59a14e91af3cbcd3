/*
 * The Rummy scene and the Rummy tutorial.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Sets the controller's spawn point, configs and card data, fills its refs, lays out six
        /// seats, and adds the hand sorter, managers and shared dialogs.
        /// </summary>
        static void RummyScene()
        {
            var controller = Add<Rummy.RummyController>("RummyController");
            controller.cardSpawnPosition = Add<Transform>("CardSpawnPosition");
            controller.configs = Resources.Load<Rummy.RummyConfigs>("RummyConfigs");
            // Gives the configured card template an Image and a Button, unless it already has a
            // Button.
            CardFace(controller.configs.card);
            // The check adds a CanvasGroup only when the player view template has none, so it
            // never gets a second one.
            if (!controller.configs.playerViewPrefab.GetComponent<CanvasGroup>())
                controller.configs.playerViewPrefab.gameObject.AddComponent<CanvasGroup>();
            controller.cards = Resources.Load<Cards>("Cards");
            // refs is not assigned here, so these writes go into the refs object the controller
            // already holds.
            controller.refs.sounds = Resources.Load<Sounds>("Sounds");
            controller.refs.countDownView = Add<CountDownView>("CountDown");
            controller.refs.countDownView.panel = Panel("CountDownPanel");
            controller.refs.countDownView.countDownText = Child<TextMeshProUGUI>(controller.refs.countDownView.panel, "Text");
            var seats = Add<Rummy.SlotsManager>("Seats");
            // Six SlotViews, Seat0 to Seat5, as children of the Seats object.
            seats.slots = Enumerable.Range(0, 6).Select(i => Child<TeenPatti.SlotView>(seats.gameObject, "Seat" + i)).ToList();
            // The assignment sets each seat's number to its list index and also returns it as the
            // x position: Seat3 gets number 3 and x 3.
            seats.slots.ForEach(seat => seat.transform.position = new Vector3(seat.number = seats.slots.IndexOf(seat), 0, 0));
            seats.staticPosition = true;
            // The sorter sits on Groups, under a new Hand object that holds no component of its
            // own.
            Child<Rummy.CardsSorter>(new GameObject("Hand"), "Groups");
            Add<Rummy.DistributeCardManager>("DistributeCardManager");
            Add<Rummy.CardActionsManager>("CardActions");
            Add<Rummy.ResultManager>("Result");
            Add<Rummy.InputManager>("InputManager");
            Add<Rummy.UI.SitOutHandler>("SitOut");
            Dialogs();
        }

        /// <summary>A card prefab shows its face on its own Image and takes taps on its own Button.</summary>
        static void CardFace(Component card)
        {
            // The early return also skips the Image, so calling this twice on one card adds
            // nothing the second time.
            if (card.GetComponent<Button>()) return;
            card.gameObject.AddComponent<Image>();
            card.gameObject.AddComponent<Button>();
        }

        static void RummyTutorial()
        {
            var cards = Resources.Load<Cards>("Cards");
            // Each card's sprite is renamed from its string with spaces turned into underscores:
            // "HEARTS CARD_7" becomes "HEARTS_CARD_7". These are the names `show` prints for
            // active images.
            cards.cards.ForEach(card => card.image.name = card.StringCard.Replace(' ', '_'));   // the card art's sprite names
            var sorter = Add<TutorialCardSorter>("Hand");
            sorter.cardsConfig = cards;
            sorter.rummyConfig = Resources.Load<Rummy.RummyConfigs>("RummyConfigs");
            // The group template is a hidden panel. It holds a Label, an Image also named Label,
            // that Image's text, and a Cards layout.
            sorter.cardGroupPrefab = Panel("CardGroup");
            var label = Child<Transform>(sorter.cardGroupPrefab, "Label").gameObject;
            Child<TextMeshProUGUI>(Child<Image>(label, "Label").gameObject, "Text (TMP)");
            Child<HorizontalLayoutGroup>(sorter.cardGroupPrefab, "Cards");
            // The default card starts inactive, and CardFace then gives it its Image and Button.
            sorter.defaultCard = Add<TutorialCardView>("Card", false);
            CardFace(sorter.defaultCard);

            var tutorial = Add<RummyTutorialController>("RummyTutorialController");
            // Three places, with index 0 named "You"; otherPlayersIndex lists places 1 and 2.
            tutorial.playerPlace = new[] { "You", "Asha", "Ravi" }.Select(name => new userDetail { userName = name }).ToList();
            tutorial.otherPlayersIndex = new List<int> { 1, 2 };
            tutorial.jokerCardStr = "HEARTS CARD_7";
            // Four '|'-separated runs of 5, 4, 2 and 2 comma-separated cards, 13 in all, the count
            // the first step message names.
            tutorial.initialOwnCard = "SPADES CARD_2,SPADES CARD_3,SPADES CARD_8,SPADES CARD_10,SPADES JACK|"
                + "HEARTS CARD_2,HEARTS CARD_5,HEARTS CARD_10,HEARTS KING|DIAMONDS CARD_10,DIAMONDS KING|CLUBS CARD_2,CLUBS CARD_7";
            // Eighteen step messages, in the order the tutorial steps run.
            tutorial.stepInfoMessage = new List<string>
            {
                "You are dealt 13 cards. Make valid groups and declare to win.",
                "Tap the discard pile to take the Ace of Spades.",
                "Select the Ace, 2 and 3 of Spades and tap Group.",
                "A pure sequence: consecutive cards of one suit, no joker.",
                "Select 8, 7 of Clubs, 10 and Jack of Spades and tap Group.",
                "A sequence may use a joker for a missing card.",
                "Select the 2 of Hearts and discard it.",
                "Your opponent takes a card and discards one.",
                "Tap the closed deck to take a card.",
                "The card goes into your hand.",
                "Select the three Kings and tap Group.",
                "A set: cards of one rank in different suits.",
                "Select the 5 of Hearts and discard it.",
                "Your opponent takes a card and discards one.",
                "Tap the discard pile to take the 10 of Clubs.",
                "Select the three 10s and tap Group.",
                "Your groups are valid: you can declare.",
                "Select the 2 of Clubs and tap Declare.",
            };
            // Four titles, all sharing the same detail text.
            tutorial.lstOfYellowDialogMessage = new[] { "Pure Sequence", "Sequence", "Set", "Ready to declare" }
                .Select(title => new yellowDialogMessages { TitleString = title, DetailString = "Tap Next to go on." }).ToList();
            tutorial.infoPanel = Panel("InfoPanel");
            tutorial.infoText = Child<TextMeshProUGUI>(tutorial.infoPanel, "Info");
            // The game-complete panel starts hidden.
            tutorial.GameCompleteDialog = Panel("GameComplete");
            Dialogs();
        }
    }
}
