using System.Collections.Generic;
using System.Linq;
using Rummy;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using SmartFoxServer.StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class RummyTests
    {
        static SfsServer Server => Host.Player.SmartFox;
        static string Scene => SceneManager.GetActiveScene().name;
        /// <summary>Logs a known guest in and waits for the Dashboard; returns the server's user.</summary>
        static ExtensionCall Request(ServerUser user, string cmd)
        {
            ExtensionCall call = null;
            // Polls frames until this user has sent a request with this command, and returns the
            // latest such request. ExtensionRequests is cleared only by Play.Start, so a request
            // sent earlier in the same test also matches.
            Play.Until(() => (call = Server.ExtensionRequests.LastOrDefault(c => c.User == user && c.Cmd == cmd)) != null, cmd);
            return call;
        }

        /// <summary>
        /// All pairs are set in one call. The name and value go unchanged into SFSUserVariable.
        /// </summary>
        static void UserVars(ServerUser user, params (string name, object value)[] vars) =>
            Server.SetUserVariables(user, vars.Select(v => new SFSUserVariable(v.name, v.value)).ToArray());

        static void RoomVars(ServerRoom room, params (string name, object value)[] vars) =>
            Server.SetRoomVariables(room, vars.Select(v => new SFSRoomVariable(v.name, v.value)).ToArray());

        static void Notify(ServerRoom room, params (string key, object value)[] values)
        {
            var data = new SFSObject();
            foreach (var (key, value) in values)
            {
                // Ints and bools keep their type, and any other value is cast to string, so
                // passing another type throws InvalidCastException.
                if (value is int i) data.PutInt(key, i);
                else if (value is bool b) data.PutBool(key, b);
                else data.PutUtfString(key, (string)value);
            }
            Server.Send("notification", data, room);
        }

        /// <summary>
        /// Cards are joined with "," and groups with "|", the format of Cards13. An equal string
        /// means the same cards in the same grouping and order.
        /// </summary>
        static string Hand() => string.Join("|", Host.Commands.Active<CardGroupView>()
            .Select(g => string.Join(",", g.GetCardsViews().Select(c => c.Card.StringCard))));

        /// <summary>
        /// Takes each group's last TextMeshProUGUI as its label, for example "Pure Seq".
        /// </summary>
        static string Labels() => string.Join(",", Host.Commands.Active<CardGroupView>()
            .Select(g => g.GetComponentsInChildren<TMPro.TextMeshProUGUI>().Last().text));

        /// <summary>
        /// Matches the view by its Card against the instances from the Cards asset, such as those
        /// returned by C.
        /// </summary>
        static void Tap(Card card) =>
            Host.Commands.Active<CardView>().First(c => c.Card == card).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

        static Card C(string card) => Resources.Load<Cards>("Cards").GetCard(card);

        /// <summary>
        /// These are 3 + 3 + 3 + 4 = 13 cards. With the HEARTS CARD_7 joker, DIAMONDS CARD_7 fills
        /// the second group as a wild card, and the printed Joker stands for the missing jack of
        /// the fourth group.
        /// </summary>
        const string Cards13 = "SPADES ACE,SPADES CARD_2,SPADES CARD_3|HEARTS CARD_5,HEARTS CARD_6,DIAMONDS CARD_7|"
            + "CLUBS KING,DIAMONDS KING,HEARTS KING|CLUBS CARD_9,CLUBS CARD_10,Joker,CLUBS QUEEN";

        /// <summary>A player at a points table, seated in seat 2, with the joker and a dealt hand.</summary>
        static (ServerUser user, ServerRoom room) Dealt(string id)
        {
            var user = Play.LoginToDashboard(id);
            Play.Run("click RummyUIPlayWithFriends.StartRummy");
            // The room is created only after the client has asked to join, which matches the order
            // of a real server.
            Request(user, "req::join::rummy");
            // The room holds six seats and starts in gameState "Stop".
            var room = Server.CreateRoom("rummy-" + id, "rummy", true, 6, new SFSRoomVariable("gameState", "Stop"));
            Server.JoinRoom(user, room);
            Play.Until(() => Host.Commands.Active<TeenPatti.SlotView>().Length == 6, "the seats");
            // This puts the player in seat 2 as an active player with 500 chips.
            UserVars(user, ("slot", 2), ("isActive", true), ("chips", 500));
            RoomVars(room, ("joker", "HEARTS CARD_7"));
            UserVars(user, ("cards", Cards13));
            // The Distribute notification with time 0 makes the client lay out the hand held in
            // the cards variable.
            Notify(room, ("game-state", "Distribute"), ("time", 0));
            Play.Until(() => Hand() == Cards13, "the dealt hand");
            return (user, room);
        }

        [Fact]
        public void JoinsAPointsTableAndAPrivateTableWithThePoints()
        {
            var user = Play.LoginToDashboard("rummy-join");
            Play.Run("click RummyUIPlayWithFriends.StartRummy");
            var join = Request(user, "req::join::rummy");
            // A points table joined from the start button asks for 10 points and sends no private
            // code.
            Assert.Equal(10, join.Params.GetInt("points"));
            Assert.False(join.Params.ContainsKey("private_code"));

            // Logging in again runs Play.Start, which resets the profile and clears recorded
            // requests.
            user = Play.LoginToDashboard("rummy-join");
            Play.Run("click RummyUIPlayWithFriends.OnJoinRoomClick");
            Play.Until(() => Play.Shows("Enter private code!!"), "the empty code refused");
            Play.Run("type RummyUIPlayWithFriends.privateCodeInput 12ab");
            Play.Run("click RummyUIPlayWithFriends.OnJoinRoomClick");
            Play.Until(() => Play.Shows("Enter valid private code!!"), "the code refused");
            Play.Run("click RummyUIPlayWithFriends.OnCreateRoomClick");
            // Play.Start has reset ProfileData's static fields to their defaults, so the wallet
            // check refuses.
            Play.Until(() => Play.Shows("Not enough amount in both wallet to create the game."), "the wallet refusal");

            ProfileData.MainWallet = 100;
            // The next create_table call gets this stored answer, with code 4321 and room fee 50.
            Host.Player.Backend.SetResponse("game/create_table",
                "{\"status\":1,\"message\":\"\",\"data\":{\"code\":\"4321\",\"no_of_players\":\"2\",\"room_fee\":\"50\"}}");
            Play.Run("tap RummyPoints 1");
            Play.Run("tap RummyPlayers 4");
            Play.Run("click RummyUIPlayWithFriends.OnCreateRoomClick");
            Play.Until(() => Play.Shows("4321"), "the created table's code");
            // This checks the form the client sent, not the stored answer.
            Assert.Equal("6", Play.LastForm("create_table")["no_of_players"]);
            Play.Run("type RummyUIPlayWithFriends.privateCodeInput 4321");
            Play.Run("click RummyUIPlayWithFriends.OnJoinRoomClick");
            join = Request(user, "req::join::rummy::private");
            Assert.Equal("4321", join.Params.GetUtfString("private_code"));
            // The private join takes its points from the room_fee of 50 in the create_table
            // answer.
            Assert.Equal(50, join.Params.GetInt("points"));
        }

        [Fact]
        public void PicksASeatAndTurnsItToTheBottom()
        {
            var user = Play.LoginToDashboard("rummy-seat");
            Play.Run("click RummyUIPlayWithFriends.StartRummy");
            Request(user, "req::join::rummy");
            // The room is created without room variables.
            Server.JoinRoom(user, Server.CreateRoom("rummy-seat", "rummy", true, 6));
            Play.Until(() => Host.Commands.Active<TeenPatti.SlotView>().Length == 6, "the seats");
            var seats = Host.Commands.Active<TeenPatti.SlotView>();
            seats[3].button.onClick.Invoke();
            var join = Request(user, "control.join_room");
            // Tapping seat view 3 asks the server for seat number 3.
            Assert.Equal(3, join.Params.GetInt("seat_number"));

            UserVars(user, ("slot", 3));
            Play.Until(() => seats[3].GetComponentInChildren<RummyPlayerView>() != null, "the player in seat 3");
            // Once the server confirms slot 3, that seat is turned to display number 0 at x = 0,
            // and seat 4 follows at x = 1.
            Assert.Equal(0, seats[3].actualNumber);
            Assert.Equal(0f, seats[3].transform.position.x);
            Assert.Equal(1f, seats[4].transform.position.x);
            Assert.False(seats[3].button.gameObject.activeSelf);
        }

        [Fact]
        public void CountsDownThenDealsTheHandInLabelledGroups()
        {
            var user = Play.LoginToDashboard("rummy-deal");
            Play.Run("click RummyUIPlayWithFriends.StartRummy");
            Request(user, "req::join::rummy");
            var room = Server.CreateRoom("rummy-deal", "rummy", true, 6);
            Server.JoinRoom(user, room);
            // The room variables alone produce the countdown text.
            RoomVars(room, ("gameState", "CountDown"), ("time", 5));
            Play.Until(() => Play.Shows("Game will start in 5 seconds.."), "the countdown");
            Notify(room, ("game-state", "CountDown"), ("time", 5));
            UserVars(user, ("slot", 0), ("isActive", true), ("cards", Cards13));
            RoomVars(room, ("joker", "HEARTS CARD_7"), ("gameState", "Distribute"), ("time", 0));
            Notify(room, ("game-state", "Distribute"), ("time", 0));
            Play.Until(() => Hand() == Cards13, "the dealt hand");
            // Dealing replaces the countdown text.
            Assert.False(Play.Shows("Game will start in 5 seconds.."));
            // Each label follows the rules above: Pure Seq, then Sequence with the wild 7, then
            // Set of kings, then Sequence with the Joker.
            Assert.Equal("Pure Seq,Sequence,Set,Sequence", Labels());
            Assert.Same(C("HEARTS CARD_7").image, Contexts.sharedInstance.rummy.refs.Value.jokerCard.sprite);
        }

        [Fact]
        public void DrawsFromTheStockAndTheDiscardPile()
        {
            var (user, room) = Dealt("rummy-draw");
            Play.Run("click Rummy.InputManager.OnRequestCardFromStack");
            Assert.Equal("Stock", Request(user, "control.request_card").Params.GetUtfString("from"));
            Play.Run("click Rummy.InputManager.OnRequestCardFromDiscardPile");
            // This looks only at the newest request from any user, which must be the discard draw.
            Play.Until(() => Server.ExtensionRequests.Last().Params.GetUtfString("from") == "Discard", "the discard draw");

            // The server names the drawing player by user.Name.
            Notify(room, ("take_card", true), ("id", user.Name), ("from", "Discard"), ("card", "CLUBS CARD_4"));
            Play.Until(() => Host.Commands.Active<CardView>().Any(c => c.Card == C("CLUBS CARD_4")), "the drawn card moving");
            UserVars(user, ("cards", Cards13 + ",CLUBS CARD_4"));
            // The drawn card joins the end of the last group once the cards variable includes it.
            Play.Until(() => Hand().EndsWith("CLUBS QUEEN,CLUBS CARD_4"), "the card in the hand");
        }

        [Fact]
        public void GroupsSelectedCardsAndDiscardsOne()
        {
            var (user, room) = Dealt("rummy-group");
            Tap(C("HEARTS CARD_5"));
            Tap(C("HEARTS CARD_6"));
            Tap(C("Joker"));
            Play.Run("click Rummy.CardsSorter.OnGroupClick");
            var cards = Request(user, "control.card_group_update").Params.GetUtfString("cards");
            // The three selected cards leave their groups and form a new last group, which leaves
            // DIAMONDS CARD_7 alone.
            Assert.Equal("SPADES ACE,SPADES CARD_2,SPADES CARD_3|DIAMONDS CARD_7|CLUBS KING,DIAMONDS KING,HEARTS KING|"
                + "CLUBS CARD_9,CLUBS CARD_10,CLUBS QUEEN|HEARTS CARD_5,HEARTS CARD_6,Joker", cards);
            Assert.Equal(cards, Hand());
            // DIAMONDS CARD_7 alone is Invalid. CLUBS 9, 10 and QUEEN lack a jack now that the
            // Joker has moved, so they are Invalid too. HEARTS 5, 6 with the Joker is a Sequence.
            Assert.Equal("Pure Seq,Invalid,Set,Invalid,Sequence", Labels());

            // The player is given the turn and a card already drawn before the discard.
            UserVars(user, ("turn", true), ("isCardRequested", true));
            Tap(C("DIAMONDS CARD_7"));
            Play.Run("click Rummy.CardsSorter.OnDiscardClick");
            var discard = Request(user, "control.discard_card").Params;
            Assert.Equal("DIAMONDS CARD_7", discard.GetUtfString("card"));
            // The cards sent with the discard no longer include the discarded card.
            Assert.DoesNotContain("DIAMONDS CARD_7", discard.GetUtfString("cards"));

            RoomVars(room, ("discardPile", "CLUBS CARD_4"));
            Play.Until(() => Host.Commands.Active<DiscardPile>()[0].GetComponentInChildren<UnityEngine.UI.Image>().sprite == C("CLUBS CARD_4").image,
                "the discard pile");
        }

        [Fact]
        public void DeclaresConfirmsDropsAndSitsOut()
        {
            var (user, room) = Dealt("rummy-declare");
            UserVars(user, ("turn", true), ("isCardRequested", true));
            // The selected card is the one sent with the declaration.
            Tap(C("DIAMONDS CARD_7"));
            Play.Run("click Rummy.CardsSorter.OnDeclareClick");
            var declare = Request(user, "control.declare").Params;
            Assert.Equal("DIAMONDS CARD_7", declare.GetUtfString("card"));
            Notify(room, ("game-state", "Declaring"), ("time", 30));
            Play.Until(() => Contexts.sharedInstance.rummy.refs.Value.DeclaringPanel.activeSelf, "the declaring panel");
            Play.Run("click Rummy.CardsSorter.OnConfirmClick");
            // The confirm click sends a request whose parameters contain "confirm".
            Play.Until(() => Server.ExtensionRequests.Last().Params.ContainsKey("confirm"), "the confirmation");

            Play.Run("click Rummy.CardsSorter.OnDropClick");
            Request(user, "control.drop");
            var sitOut = Host.Commands.Active<Rummy.UI.SitOutHandler>()[0].toggle;
            UserVars(user, ("isSitOut", true));
            // The toggle follows the server's isSitOut variable.
            Play.Until(() => sitOut.isOn, "the toggle following isSitOut");
            Play.Run("click Rummy.UI.SitOutHandler.toggle");
            // Clicking the toggle that is on sends isSitOut false.
            Assert.False(Request(user, "control.sit_out").Params.GetBool("isSitOut"));
        }

        [Fact]
        public void ShowsResultsThenLeavesOrChangesTable()
        {
            var (user, room) = Dealt("rummy-result");
            UserVars(user, ("winner", true), ("points", 0), ("winningAmount", 1200));
            RoomVars(room, ("lastHand", "SPADES ACE,SPADES CARD_2"));
            Play.Until(() => Panel<ResultManager>.Instance.IsOpen, "the result table");
            // The result row shows the name, points, amount with a thousands separator, and
            // "Winner".
            Assert.True(Play.Shows("token-rummy-result  0  1,200  Winner"));
            Assert.True(Play.Shows("SPADES ACE,SPADES CARD_2"));

            Play.Run("click Rummy.InputManager.OnChangeTable");
            // The count must reach 2 because Dealt already sent one join request, which Request
            // would match.
            Play.Until(() => Server.ExtensionRequests.Count(c => c.User == user && c.Cmd == "req::join::rummy") == 2, "a new table");
            Play.Run("click Rummy.InputManager.OnBackToLobbyClick");
            Play.Until(() => Scene == "Dashboard", "the Dashboard");
        }

        /// <summary>
        /// These cards are built here rather than taken from the Cards asset.
        /// </summary>
        static Card Of(CardSuitEnum suit, CardRankEnum rank) => new Card { cardSuit = suit, cardRank = rank };
        static Card Joker => new Card { joker = true };

        /// <summary>
        /// Parses "SUIT RANK" strings into enum values, and "Joker" into a printed joker.
        /// </summary>
        static List<Card> Cards(params string[] cards) => cards.Select(c => c == "Joker" ? Joker
            : Of(System.Enum.Parse<CardSuitEnum>(c.Split(' ')[0]), System.Enum.Parse<CardRankEnum>(c.Split(' ')[1]))).ToList();

        [Theory]
        [InlineData("SPADES ACE,SPADES CARD_2,SPADES CARD_3", true, true)]       // ace low
        [InlineData("SPADES QUEEN,SPADES KING,SPADES ACE", true, true)]          // ace high
        [InlineData("SPADES KING,SPADES ACE,SPADES CARD_2", false, false)]       // no wrap round
        [InlineData("SPADES CARD_4,SPADES CARD_5", false, false)]                // fewer than three
        [InlineData("SPADES CARD_4,SPADES CARD_6,Joker", false, true)]           // joker fills the gap
        [InlineData("SPADES CARD_4,SPADES CARD_6,CLUBS CARD_9", false, true)]    // the 9 is the wild joker
        [InlineData("SPADES CARD_4,SPADES CARD_7,Joker", false, false)]          // two gaps, one joker
        [InlineData("SPADES CARD_4,HEARTS CARD_5,SPADES CARD_6", false, false)]  // mixed suits
        public void Sequences(string cards, bool pure, bool sequence)
        {
            var hand = Cards(cards.Split(','));
            Assert.Equal(pure, CardUtils.IsPureSequence(hand));
            // HEARTS CARD_9 is the wild joker, so any 9 fills a gap, as in the row with CLUBS
            // CARD_9.
            Assert.Equal(sequence, CardUtils.IsSequence(hand, Of(CardSuitEnum.HEARTS, CardRankEnum.CARD_9)));
        }

        [Theory]
        [InlineData("SPADES KING,HEARTS KING,CLUBS KING", true)]
        [InlineData("SPADES KING,HEARTS KING,Joker", true)]
        [InlineData("SPADES KING,SPADES KING,CLUBS KING", false)]   // a suit twice
        [InlineData("SPADES KING,HEARTS QUEEN,CLUBS KING", false)]
        public void Sets(string cards, bool set)
        {
            // The printed Joker is passed as the wild card here.
            Assert.Equal(set, CardUtils.IsSet(Cards(cards.Split(',')), Joker));
        }

        [Fact]
        public void CardStringsGoBothWays()
        {
            var deck = Resources.Load<Cards>("Cards");
            // The deck has 53 distinct strings: 52 cards and the Joker.
            Assert.Equal(53, deck.cards.Select(c => c.StringCard).Distinct().Count());
            Assert.All(deck.cards, c => Assert.Same(c, deck.GetCard(c.StringCard)));
            Assert.Equal("HEARTS CARD_10", deck.GetCard("HEARTS CARD_10").StringCard);
            // The text is split on commas with the spaces trimmed, and the order is kept.
            Assert.Equal(new[] { "SPADES ACE", "Joker" }, deck.GetCards("SPADES ACE, Joker").Select(c => c.StringCard));
        }

        [Fact]
        public void SeatsTurnRoundTheTable()
        {
            // A scene is started so that Play.Frames has a player loop to run.
            Play.Start("Login");
            var manager = new GameObject("Seats").AddComponent<SlotsManager>();
            manager.slots = Enumerable.Range(0, 5).Select(i => new GameObject("Seat" + i).AddComponent<TeenPatti.SlotView>()).ToList();
            for (var i = 0; i < 5; i++) manager.slots[i].button = manager.slots[i].gameObject.AddComponent<UnityEngine.UI.Button>();
            for (var i = 0; i < 5; i++) manager.slots[i].number = i;
            Play.Frames(1);
            manager.SiftPositions(2, 0);
            // Seat 2 ends at 0, and the others follow round the five seats: seat 3 at 1, seat 4 at
            // 2, seat 0 at 3, seat 1 at 4.
            Assert.Equal(new[] { 3, 4, 0, 1, 2 }, manager.slots.Select(s => s.actualNumber));
            manager.SiftPositions(1, 3);
            // Now seat 3 is at 0, and seat 0 comes round to 2.
            Assert.Equal(new[] { 2, 3, 4, 0, 1 }, manager.slots.Select(s => s.actualNumber));
        }

        static RummyTutorialController Tutorial => Host.Commands.Active<RummyTutorialController>()[0];
        /// <summary>
        /// Card strings use underscores in the tutorial's lookup, so "SPADES ACE" becomes
        /// "SPADES_ACE".
        /// </summary>
        static TutorialCardView InHand(string card) => TutorialCardSorter.Instance.getMyCardView(card.Replace(' ', '_'));
        static void Do(string handler) => Play.Run("click RummyTutorialController." + handler);

        static void AtStep(int step) => Play.Until(() => Tutorial.currentTutorialStep == step, "step " + step);

        /// <summary>Taps each named card once it is the one the step lets the player tap.</summary>
        static void Tap(params string[] cards)
        {
            foreach (var card in cards)
            {
                // A card is tappable when its Image takes raycasts. The next assertion checks that
                // exactly one card in the hand is tappable.
                Play.Until(() => InHand(card)?.GetComponent<UnityEngine.UI.Image>().raycastTarget == true, card + " enabled");
                Assert.Single(TutorialCardSorter.Instance.myCardsList, c => c.GetComponent<UnityEngine.UI.Image>().raycastTarget);
                InHand(card).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                // The card's own button is clicked first, then the controller's OnCardClick.
                Do("OnCardClick");
            }
        }

        static void Group(int nextStep)
        {
            // Twenty frames run before the group click.
            Play.Frames(20);
            Do("OnGroupClick");
            AtStep(nextStep);
            foreach (var group in TutorialCardSorter.Instance.cardGroupViewLst)
            {
                var cards = group.obj.GetComponentsInChildren<TutorialCardView>().Select(c => c.Card).ToList();
                var joker = Tutorial.jokerCard;
                // The expected label comes from CardUtils, checked in order: pure sequence, then
                // sequence, then set, otherwise Invalid.
                var label = CardUtils.IsPureSequence(cards) ? "Pure Seq" : CardUtils.IsSequence(cards, joker) ? "Sequence"
                    : CardUtils.IsSet(cards, joker) ? "Set" : "Invalid";
                Assert.Equal(label, group.textDescription.text);
            }
        }

        [Fact]
        public void TutorialDealsTheOpeningHandAndShowsTheFirstStep()
        {
            Play.Start("RummyTutorial");
            Play.Until(() => Play.Shows("You are dealt 13 cards. Make valid groups and declare to win."), "the first step");
            Assert.Equal(13, TutorialCardSorter.Instance.myCardsList.Count);
            Assert.Equal("HEARTS CARD_7", Tutorial.currentJokerCard.StringCard);
        }

        [Fact]
        public void TutorialAcceptsOnlyEachStepsActionToTheEndThenLeaves()
        {
            Play.Start("RummyTutorial");
            AtStep(2);
            // Only one of these four clicks belongs to step 2. The test waits for step 3
            // afterwards.
            Do("OnGroupClick");
            Do("OnCloseCardClick");
            Do("OnCardClick");
            Do("OnDiscardPileClick");
            AtStep(3);
            // A second discard pile click at step 3 does not advance the tutorial.
            Do("OnDiscardPileClick");
            Assert.Equal(3, Tutorial.currentTutorialStep);
            Tap("SPADES ACE", "SPADES CARD_2", "SPADES CARD_3");
            Group(4);
            Do("OnNextButtonClick");
            Tap("SPADES CARD_8", "CLUBS CARD_7", "SPADES CARD_10", "SPADES JACK");
            Group(6);
            Do("OnNextButtonClick");
            Tap("HEARTS CARD_2");
            Do("OnDiscardPileClick");
            AtStep(9);
            // The same holds at step 9: the discard pile click is not that step's action.
            Do("OnDiscardPileClick");
            Assert.Equal(9, Tutorial.currentTutorialStep);
            Do("OnCloseCardClick");
            Tap("HEARTS KING", "DIAMONDS KING", "CLUBS KING");
            Group(12);
            Do("OnNextButtonClick");
            Tap("HEARTS CARD_5");
            Do("OnDiscardPileClick");
            AtStep(15);
            Do("OnDiscardPileClick");
            Tap("DIAMONDS CARD_10", "HEARTS CARD_10", "CLUBS CARD_10");
            Group(17);
            Do("OnNextButtonClick");
            Tap("CLUBS CARD_2");
            Do("OnDeclareClick");
            Play.Until(() => Tutorial.GameCompleteDialog.activeSelf, "the tutorial's end");

            Do("OnBackToLobbyClick");
            // The scene is Dashboard right after the click, with no frames in between.
            Assert.Equal("Dashboard", Scene);
        }
    }
}
