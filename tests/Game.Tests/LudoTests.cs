/*
 * Plays Ludo matches through the running game and checks the shared Ludo context's player entities
 * for seats, names, turns, dice, hints and token positions. Each test starts a fresh Dashboard
 * through Play, which replaces the contexts, so no entity state carries from one test to the next.
 * The helpers pair each state change with frames: Place rewrites a player's token positions, and
 * Roll and Tap call the dice and token views' click handlers. Players are looked up by id string,
 * and the tests act for seat "0".
 */
using System;
using Entitas;
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Ludo against robots and pass-and-play, computed offline. Own tokens placed at 2, 3, 5, 7
    /// leave only a six to roll (every smaller number would stack two tokens), at 2, 3, 5, 8 only a four.</summary>
    public class LudoTests
    {
        /// <summary>
        /// Place reads positions[0] to positions[3] as token ids 0 to 3, so each array needs four
        /// entries.
        /// </summary>
        static readonly int[] OnlySix = { 2, 3, 5, 7 }, OnlyFour = { 2, 3, 5, 8 };

        /// <summary>
        /// Looks the player up in whichever Contexts instance Play.Start last created; it returns
        /// null until the game has made that player's entity.
        /// </summary>
        static LudoEntity Player(string id) => Contexts.sharedInstance.ludo.GetEntityWithPlayerId(id);

        static void StartFromDashboard(params string[] lines)
        {
            Play.Start("Dashboard");
            // Play.Start has already reset the contexts, profile and log, so these lines act on a
            // fresh Dashboard.
            Enter(lines);
        }

        static void Enter(params string[] lines)
        {
            foreach (var line in lines) Play.Run(line);
            // Waits for both conditions because the Ludo scene can be active before seat "0"
            // exists. Play.Until fails the test after ten seconds.
            Play.Until(() => SceneManager.GetActiveScene().name == "Ludo" && Player("0") != null, "the Ludo game");
            Play.Frames(2);
        }

        static void Place(string id, params int[] positions)
        {
            var player = Player(id);
            // Tokens are matched by id rather than list index, so the order of the list does not
            // matter.
            for (var i = 0; i < 4; i++) player.tokens.Value.Find(t => t.id == i).position = positions[i];
            // Writing to the token objects alone raises no Entitas event; replacing the component
            // with the same list raises the replaced event that reactive systems watch, and the
            // frame after it lets them run.
            player.ReplaceTokens(player.tokens.Value);
            Play.Frames(1);
        }

        static void Roll(string id)
        {
            // Calls the handler as a tap would, then runs two frames so that lastDiceNumber and
            // the hints reflect the roll.
            Player(id).ludoPlayerView.value.diceView.OnDiceClick();
            Play.Frames(2);
        }

        static void Tap(string id, int token)
        {
            // tokenViews is indexed by token number, while Position finds tokens by id.
            Player(id).ludoPlayerView.value.tokenViews[token].OnTokenClick();
            Play.Frames(2);
        }

        static int Position(string id, int token) => Player(id).tokens.Value.Find(t => t.id == token).position;

        [Theory]
        [InlineData(2)]
        [InlineData(4)]
        public void PlayWithRobotsSeatsTheHumanAndTheRobotsWithTokensAtHome(int count)
        {
            Play.Start("Dashboard");
            ProfileData.Initialized = true; // as the Dashboard's profile binds it
            ProfileData.DisplayName = "Sam";
            // The four-player toggle is clicked only when count is 4.
            Enter(count == 4 ? "click UIPlayWithRobot.FourPlayerToggle True" : "",
                "click UIPlayWithRobot.OnPlayButtonClick");
            var players = Contexts.sharedInstance.ludo.GetEntities(LudoMatcher.Player);
            Assert.Equal(count, players.Length);
            // Exactly one seat is the human's own, and it has id "0".
            Assert.Equal(new[] { "0" }, players.Where(p => p.isPlayerSelf && !p.isRobot).Select(p => p.playerId.Value));
            Assert.Equal("Sam", Player("0").playerName.value);
            Assert.All(players.Where(p => p.isRobot), p => Assert.Equal("Robot", p.playerName.value));
            Assert.All(players, p => Assert.All(p.tokens.Value, t => Assert.Equal(0, t.position)));
            // One label starting with "Name: " is expected for each seated player.
            Assert.Equal(count, Host.Commands.ActiveTexts().Count(t => t.StartsWith("Name: ")));
            // The first turn goes to seat 0, and its dice button is already interactable.
            Assert.True(Player("0").isPlayerTurn && Player("0").ludoPlayerView.value.diceView.button.interactable);
        }

        [Fact]
        public void PassAndPlayCarriesNamesAndColourAndRefusesAnEmptyName()
        {
            Play.Start("Dashboard");
            Play.Run("click UIPassAndPlay.RedYellowToggle True");
            Play.Run("click TMPro.TMP_InputField#3.set_text Dan");
            // Input field 2 gets a lone space, so the name is blank once trimmed, while field 3
            // holds "Dan".
            Host.Commands.Active<TMPro.TMP_InputField>()[2].text = " ";
            Play.Run("click UIPassAndPlay.OnPlayButtonClick");
            Assert.True(Play.Shows("Enter valid player name.."));
            // After the refusal the game stays on the Dashboard.
            Assert.Equal("Dashboard", SceneManager.GetActiveScene().name);

            // Starting again discards the refused attempt; both name fields are filled this time.
            StartFromDashboard("click UIPassAndPlay.RedYellowToggle True", "click TMPro.TMP_InputField#2.set_text Cy",
                "click TMPro.TMP_InputField#3.set_text Dan", "click UIPassAndPlay.OnPlayButtonClick");
            Assert.Equal(2, GameData.PlayerCount);
            Assert.Equal(new[] { "Cy", "Dan" }, new[] { Player("0").playerName.value, Player("1").playerName.value });
            // The red-yellow toggle gives seat 0 red and seat 1 yellow.
            Assert.Equal(Ludo.Data.Color.Red, Player("0").ludoPlayerView.value.color);
            Assert.Equal(Ludo.Data.Color.Yellow, Player("1").ludoPlayerView.value.color);
            Assert.True(Play.Shows("Cy") && Play.Shows("Dan"));
        }

        [Fact]
        public void ATurnHintsMovesHitsAndPassesInSeatOrder()
        {
            StartFromDashboard("click UIPassAndPlay.FourPlayerToggle True", "click UIPassAndPlay.OnPlayButtonClick");
            Place("0", OnlySix);
            Place("1", 34, 35, 0, 0); // seat at board slot 2: on the cells 8 and 9 of seat 0's path
            Roll("0");
            Assert.Equal(6, Player("0").lastDiceNumber.Value);
            // With OnlySix every token is hinted six cells on: 2, 3, 5 and 7 become 8, 9, 11 and
            // 13.
            Assert.All(Player("0").tokens.Value, t => Assert.True(t.hint && t.hintData.position == t.position + 6));
            // Seat 1's token at 35 is on cell 9 of seat 0's path, but the hint there carries no
            // hit.
            Assert.Equal(-1, Player("0").tokens.Value.Find(t => t.id == 1).hintData.killTokenId); // 9 is safe
            Tap("0", 0);
            // Token 0 moves from 2 to 8, the cell of seat 1's token at 34, which is sent back to
            // 0.
            Assert.Equal(8, Position("0", 0));
            Assert.Equal(0, Position("1", 0));
            Assert.Equal(35, Position("1", 1));
            // After this six and hit, seat 0 still holds the turn and can roll again.
            Assert.True(Player("0").isPlayerTurn && Player("0").isEnableRoll);

            Place("0", OnlyFour);
            Player("2").isWinner = true; // board slot 1, next after seat 0, is skipped
            Roll("0");
            Assert.Equal(4, Player("0").lastDiceNumber.Value);
            // Token 3 moves 8 + 4 = 12. The turn then leaves seat 0, skips the winner in board
            // slot 1 and reaches seat "1" in slot 2.
            Tap("0", 3);
            Assert.Equal(12, Position("0", 3));
            Assert.False(Player("0").isPlayerTurn);
            Assert.True(Player("1").isPlayerTurn && Player("1").ludoPlayerView.value.diceView.button.interactable);
        }

        [Fact]
        public void DiceAndMoveRules()
        {
            StartFromDashboard("click UIPassAndPlay.OnPlayButtonClick");
            // These positions allow only a 4 or a 5 once a third six is ruled out.
            Place("0", 2, 3, 5, 5);
            // The two earlier sixes are added to the list in place, with no replace event.
            Player("0").previousDiceNumbers.Value.AddRange(new[] { 6, 6 });
            Roll("0");
            Assert.Contains(Player("0").lastDiceNumber.Value, new[] { 4, 5 }); // no third six

            // The first roll may have passed the turn, so seat 0 is given it back by hand and seat
            // 1 loses it.
            Player("0").isPlayerTurn = Player("0").isEnableRoll = true;
            Player("1").isPlayerTurn = Player("1").isEnableRoll = false;
            Place("0", OnlySix);
            Player("0").previousDiceNumbers.Value.AddRange(new[] { 6, 6 });
            Roll("0");
            Assert.Equal(6, Player("0").lastDiceNumber.Value); // a third six when no other move exists

            Player("0").isPlayerTurn = Player("0").isEnableRoll = true;
            Player("1").isPlayerTurn = Player("1").isEnableRoll = false;
            Place("0", 2, 54, 5, 0);
            Roll("0");
            var dice = Player("0").lastDiceNumber.Value;
            // Sorting by id makes the list index equal to the token id.
            var tokens = Player("0").tokens.Value.OrderBy(t => t.id).ToList();
            Assert.Equal(dice == 6, tokens[3].hint); // six to leave home
            Assert.Equal(dice <= 3, tokens[1].hint); // no move past 57
        }

        [Fact]
        public void RobotsRollAndHitByTheirRules()
        {
            StartFromDashboard("click UIPlayWithRobot.OnPlayButtonClick");
            Place("0", 2, 3, 5, 34); // 34 is where the robot's first token lands with a six
            Place("1", OnlySix);
            // The turn is handed to the robot in seat "1", and seat 0 cannot roll.
            Player("0").isPlayerTurn = Player("0").isEnableRoll = false;
            Player("1").isPlayerTurn = true;
            Play.Until(() => Position("0", 3) == 0, "the robot's hit");
            // The robot's token 0 goes from 2 to 8 on its own path, which is seat 0's cell 34.
            Assert.Equal(8, Position("1", 0));
            var token = Player("0").ludoPlayerView.value.tokenViews[3]; // goes back to its yard once its move is over
            Play.Until(() => token.State != Ludo.Data.TokenState.Move, "the hit token's move home");
            var (home, at) = (token.homePosition.position, token.transform.position);
            // Only x and y are compared. The token's position is rounded to three decimals to
            // absorb the float drift of the move, and the home position is used as it is.
            Assert.Equal((home.x, home.y), (MathF.Round(at.x, 3), MathF.Round(at.y, 3)));
            Assert.NotEqual(UnityEngine.GameObject.Find("TrackCell34").transform.position, token.transform.position);
        }

        [Fact]
        public void WinningShowsTheResultAndBackToLobbyReturnsToTheDashboard()
        {
            StartFromDashboard("click UIPassAndPlay.OnPlayButtonClick");
            WinNow("0");
            Assert.True(Player("0").isWinner);
            // The first player to win gets rank 1.
            Assert.Equal(1, Player("0").winRank.Value);
            // The result lists the players in rank order, for example "1. Player1".
            Assert.True(Play.Shows("1. Player1") && Play.Shows("2. Player2"));

            StartFromDashboard("click UIPlayWithRobot.OnPlayButtonClick");
            WinNow("0");
            Assert.True(UIResultDialog.Instance.winPanel.activeInHierarchy);
            StartFromDashboard("click UIPlayWithRobot.OnPlayButtonClick");
            // A robot winning in a robot game brings up the lose panel; the self win above brings
            // up the win panel.
            Player("1").isWinner = true;
            Play.Frames(1);
            Assert.True(UIResultDialog.Instance.losePanel.activeInHierarchy);

            Play.Run("click Ludo.InputManager.OnBackToLobbyClick");
            Play.Until(() => SceneManager.GetActiveScene().name == "Dashboard", "the Dashboard");
        }

        /// <summary>Three tokens home and the fourth one step away, hinted: the only hint moves by itself.</summary>
        static void WinNow(string id)
        {
            var player = Player(id);
            // Dice 1 matches the hinted step from 56 to 57.
            player.ReplaceLastDiceNumber(1);
            var last = player.tokens.Value.Find(t => t.id == 3);
            // The hint is set on the token object before Place, so the ReplaceTokens inside Place
            // carries both the hint and the new positions. killTokenId -1 means the move hits
            // nothing.
            last.hint = true;
            last.hintData = new Ludo.HintData { position = 57, prevPosition = 56, killTokenId = -1 };
            Place(id, 57, 57, 57, 56);
            // With one hinted token the game moves it by itself; these frames let that move
            // finish.
            Play.Frames(2);
        }
    }
}
