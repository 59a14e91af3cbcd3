/*
 * Plays online Ludo against a server whose every action comes from the test. The test creates
 * rooms, joins users, sets user and room variables and sends extension messages, then checks the
 * client's views and reads back the extension requests the client sent. Seated prepares the usual
 * start: a user alone at a two-player table in slot 0. SecondPlayer and SeatOf add another user,
 * from a separate client, at a chosen slot. Client state is read from the shared ludo context, and
 * Play.Frames or Play.Until give the client time to react to each server change.
 */
using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using SmartFoxServer.StandIn;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Online Ludo: the test plays the SmartFox server, which has no Ludo rules.</summary>
    public class LudoOnlineTests
    {
        /// <summary>
        /// This is the Host player's server, so rooms and users made here are the ones the game's
        /// client sees.
        /// </summary>
        static SfsServer Server => Host.Player.SmartFox;

        /// <summary>
        /// Logs in through Play, passing on the scene, then binds a profile whose wallet of 100 is
        /// what the entry-fee checks compare against.
        /// </summary>
        static ServerUser LoginToDashboard(string name, string scene = "Dashboard")
        {
            var user = Play.LoginToDashboard(name, scene);
            var profile = new SFSObject(); // as the server's profile variable binds it
            profile.PutInt("mainWallet", 100);
            ProfileData.Bind(profile);
            return user;
        }

        /// <summary>
        /// Returns the newest request with this command, or null when none was sent; LastOrDefault
        /// means repeated sends give the latest one.
        /// </summary>
        static ExtensionCall Request(string cmd) =>
            Server.ExtensionRequests.LastOrDefault(call => call.Cmd == cmd);

        [Fact]
        public void PublicTableChecksTheWalletJoinsAndSetsTheCharacter()
        {
            var user = LoginToDashboard("ludo-public");
            // An HTML body where JSON is expected makes the offer list fail: the toast panel shows
            // and no loading text is left.
            Host.Player.Backend.SetResponse("offer/join_table_offer", "<html>502 Bad Gateway</html>");
            Play.Run("click UIPlayOnline.onShow True");
            Play.Until(() => Toast.Instance.panel.activeSelf, "the failed offer list's message");
            Assert.False(Play.Shows("Loading.."));
            Host.Player.Backend.SetResponse("offer/join_table_offer", "{\"status\":1,\"data\":[" +
                "{\"room_fee\":10,\"offer_amount\":0,\"cut_off_price\":10,\"offer_id\":\"\"}," +
                "{\"room_fee\":500,\"offer_amount\":0,\"cut_off_price\":500,\"offer_id\":\"\"}]}");
            Play.Run("click UIPlayOnline.onShow True");
            // With the entry fee of 10, the win reads ₹20 for two players and ₹40 once four
            // players are chosen.
            Play.Until(() => Play.Shows("10") && Play.Shows("₹20"), "the entry fee and the win of two players");
            Play.Run("tap FourPlayers");
            Play.Until(() => Play.Shows("₹40"), "the win of four players");
            // Plus steps to the 500 offer, which is above the wallet of 100, so Play Now is
            // refused. If the assert fails, its message lists the visible texts.
            Play.Run("click UIPlayOnline.OnAmountPlus");
            Play.Run("click UIPlayOnline.PlayNowClick");
            Assert.True(Play.Shows("Not enough amount"), string.Join("|", Host.Commands.ActiveTexts()));

            // Back at 10, the join goes out with boot 10 and with max_players 4 from the
            // four-player choice, and the Ludo scene is already loaded.
            Play.Run("click UIPlayOnline.OnAmountMinus");
            Play.Run("click UIPlayOnline.PlayNowClick");
            Play.Until(() => Request("req::join::ludo") != null, "the join request");
            Assert.Equal("Ludo", SceneManager.GetActiveScene().name);
            Assert.Equal(10, Request("req::join::ludo").Params.GetInt("boot_amount"));
            Assert.Equal(4, Request("req::join::ludo").Params.GetInt("max_players"));

            // Once the user is seated in a server room, the client sets its own characterName
            // variable, here Boy.
            var room = Server.CreateRoom("ludo-public-room", "ludo", true, 2);
            Server.JoinRoom(user, room);
            Play.Until(() => user.Variables.ContainsKey("characterName"), "the character variable");
            Assert.Equal("Boy", user.Variables["characterName"].GetStringValue());
        }
    

        /// <summary>A logged-in user seated alone at a public table of two, character and slot set.</summary>
        static (ServerUser, ServerRoom) Seated(string name)
        {
            // Two players at a fee of 10, then the Ludo scene. The wait needs both the join
            // request and the slot data in the ludo context.
            var user = LoginToDashboard(name);
            GameData.PlayOnline(2, 10);
            SceneManager.LoadScene("Ludo");
            Play.Until(() => Request("req::join::ludo") != null && Contexts.sharedInstance.ludo.hasLudoSlots, "the join request");
            var room = Server.CreateRoom(name + "-room", "ludo", true, 2);
            Server.JoinRoom(user, room);
            Play.Until(() => user.Variables.ContainsKey("characterName"), "the character variable");
            // The server assigns the seat, slot 0 and active, and three frames let the client
            // apply it.
            Server.SetUserVariables(user, new SFSUserVariable("slot", 0), new SFSUserVariable("isActive", true));
            Play.Frames(3);
            return (user, room);
        }

        /// <summary>
        /// Sends the room a notification of the given game-state, with the time, a boot of 10 and
        /// game_over set, then gives the client three frames.
        /// </summary>
        static void Notify(ServerRoom room, string state, int time = 0)
        {
            var data = new SFSObject();
            data.PutUtfString("game-state", state);
            data.PutInt("time", time);
            data.PutInt("boot", 10);
            data.PutBool("game_over", true);
            Server.Send("notification", data, room);
            Play.Frames(3);
        }

        /// <summary>
        /// The local player's entity; GetSingleEntity throws if the group holds more than one.
        /// </summary>
        static LudoEntity Me => Contexts.sharedInstance.ludo.GetGroup(LudoMatcher.PlayerSelf).GetSingleEntity();

        [Fact]
        public void GameStatesDriveCountdownBootPotAndWaitingPanel()
        {
            var (user, room) = Seated("ludo-states");
            var refs = Contexts.sharedInstance.ludo.teenPattiRefs.value;
            // The countdown text follows the room's time variable: set together with the
            // notification it reads 5, and a later time of 4 on its own updates it.
            Server.SetRoomVariables(room, new SFSRoomVariable("gameState", "CountDown"), new SFSRoomVariable("time", 5));
            Notify(room, "CountDown", 5);
            Assert.True(Play.Shows("Game will start in 5 seconds.."));
            Server.SetRoomVariables(room, new SFSRoomVariable("time", 4));
            Play.Frames(2);
            Assert.True(Play.Shows("Game will start in 4 seconds.."));
            // CollectBootAmount plays the coin particles. Running with amount 20 then shows the
            // pot and hides the countdown, and Stop brings back the waiting panel.
            Notify(room, "CollectBootAmount");
            Assert.Contains(Host.Commands.Active<CoinsParticle>(), p => p != null);
            Server.SetRoomVariables(room, new SFSRoomVariable("gameState", "Running"), new SFSRoomVariable("amount", 20));
            Notify(room, "Running");
            Play.Until(() => Play.Shows("₹20"), "the pot");
            Assert.False(refs.countDownView.panel.activeSelf);
            Notify(room, "Stop");
            Assert.True(refs.waitingForPlayerPanel.activeSelf);
        }

        [Fact]
        public void UserVariablesDriveTheDiceAndTokensAndTapsSendControls()
        {
            var (user, room) = Seated("ludo-play");
            var seat = Me.ludoPlayerView.value;
            // With turn and enableRoll set, the dice tap sends a roll request, which must name
            // this table's room.
            Server.SetUserVariables(user, new SFSUserVariable("turn", true), new SFSUserVariable("enableRoll", true));
            Play.Frames(3);
            seat.diceView.OnDiceClick();
            Play.Until(() => Request("control.roll_dice") != null, "the roll request");
            Assert.Equal(room, Request("control.roll_dice").Room);

            // Builds four tokens: token 1 stands at position 5 and the rest at 0, and only tokens
            // 0 and 1 carry a hint.
            var tokens = new SFSArray();
            for (var i = 0; i < 4; i++)
            {
                var token = new SFSObject();
                token.PutInt("id", i);
                token.PutInt("position", i == 1 ? 5 : 0);
                token.PutBool("hint", i < 2);
                tokens.AddSFSObject(token);
            }
            Server.SetUserVariables(user, new SFSUserVariable("lastDiceNumber", 6), new SFSUserVariable("rollDice", true),
                new SFSUserVariable("tokens", tokens));
            // Forty frames give the client time to show the rolled six before the checks.
            Play.Frames(40);
            Assert.True(Play.Shows("Dice6"));
            Assert.True(seat.tokenViews[1].hintIndicator.activeSelf && !seat.tokenViews[2].hintIndicator.activeSelf);
            // Tapping the hinted token sends its id as token_number.
            seat.tokenViews[1].OnTokenClick();
            Play.Until(() => Request("control.move_token") != null, "the move request");
            Assert.Equal(1, Request("control.move_token").Params.GetInt("token_number"));
        }
    

        [Fact]
        public void ChatShowsOnTheSendersSeatTheWinShowsAndBackToLobbyLeaves()
        {
            var (user, room) = Seated("ludo-end");
            // Answers the last send_emoji request by sending its params back to the room under the
            // sender's name.
            void Echo(ServerUser sender) // the server's answer to the last send_emoji
            {
                var answer = new SFSObject();
                answer.PutUtfString("username", sender.Name);
                answer.PutSFSObject("data", Request("control.send_emoji").Params);
                Server.Send("send_emoji", answer, room);
                Play.Frames(3);
            }
            // The other player sits at slot 1, so its seat view can be compared with the local
            // one.
            var other = SecondPlayer(room, "token-ludo-end-other");
            var seat = SeatOf(other, 1);
            Play.Run("type EmojiManager.inputMessage hi");
            Play.Run("click EmojiManager.SendMessage");
            Play.Until(() => Request("control.send_emoji") != null, "the emoji request");
            Assert.Equal("hi", Request("control.send_emoji").Params.GetUtfString("text"));
            Echo(user);
            Assert.True(Me.ludoPlayerView.value.messagePopup.activeSelf && Play.Shows("hi"));
            Echo(other); // a second message within four seconds, from the other player: each popup hides in its time
            Assert.True(seat.messagePopup.activeSelf && Me.ludoPlayerView.value.messagePopup.activeSelf);
            Play.Until(() => !seat.messagePopup.activeSelf && !Me.ludoPlayerView.value.messagePopup.activeSelf, "both messages hidden");
            Play.Run("tap Smile");
            // Waits for a newer send_emoji request whose isTextEmoji is false, because until then
            // the earlier text request is still the last one.
            Play.Until(() => !Request("control.send_emoji").Params.GetBool("isTextEmoji"), "the picture emoji request");
            Assert.Equal("Smile", Request("control.send_emoji").Params.GetUtfString("emojiId"));
            var picture = seat.profilePicImage.transform.position;
            Echo(other); // the other player's picture emoji shows at the other player's picture
            // The spawned emoji is the clone of the Smile button; matching x positions tie it to
            // the sender's picture.
            var shown = Host.Commands.Active<UnityEngine.UI.Button>().Single(b => b.name == "Smile(Clone)").transform.position;
            Assert.Equal(picture.x, shown.x);
            Assert.NotEqual(Me.ludoPlayerView.value.profilePicImage.transform.position.x, shown.x);

            // Setting winner with 18 as the last winning amount opens the win dialog.
            Server.SetUserVariables(user, new SFSUserVariable("lastWinningAmount", 18), new SFSUserVariable("winner", true));
            Play.Until(() => Play.Shows("₹18"), "the win dialog");

            Play.Run("click Ludo.InputManager.OnBackToLobbyClick");
            Play.Until(() => SceneManager.GetActiveScene().name == "Dashboard", "the Dashboard");
            // Going back to the lobby also takes the user out of the server room.
            Assert.DoesNotContain(user, room.Users);
        }
    

        [Fact]
        public void PrivateTableCreatedShowsItsCodeAndJoinsByCode()
        {
            var user = LoginToDashboard("ludo-private");
            // The backend answers table creation with code 4242, which the client must display.
            Host.Player.Backend.SetResponse("game/create_table",
                "{\"status\":1,\"data\":{\"room\":\"r\",\"no_of_players\":\"2\",\"room_fee\":\"10\",\"code\":\"4242\"}}");
            Play.Run("tap LudoPlayers 2");
            Play.Run("tap EntryAmount 1");
            Play.Run("click UIPlayWithFriends.OnCreatePrivateTableClick");
            Play.Until(() => Play.Shows("4242"), "the room code");
            var create = Play.LastForm("create_table");
            // The two taps make the create_table form send 4 players and a fee of 50.
            Assert.Equal(("4", "50"), (create["no_of_players"], create["room_fee"]));

            // An empty code and then "abc" are each refused with their own message before the
            // valid code is typed.
            Play.Run("click UIPlayWithFriends.OnJoinRoomClick");
            Assert.True(Play.Shows("Enter private code!!"));
            Play.Run("type UIPlayWithFriends.privateCodeInput abc");
            Play.Run("click UIPlayWithFriends.OnJoinRoomClick");
            Assert.True(Play.Shows("Enter valid private code!!"));
            Play.Run("type UIPlayWithFriends.privateCodeInput 4242");
            Play.Run("click UIPlayWithFriends.OnJoinRoomClick");
            Play.Until(() => Request("req::join::private") != null, "the private join request");
            Assert.Equal("4242", Request("req::join::private").Params.GetUtfString("private_code"));
            // The private join carries the typed code and the fee of 50 chosen when creating the
            // table.
            Assert.Equal(50, Request("req::join::private").Params.GetInt("boot_amount"));

            var room = Server.CreateRoom("ludo-private-room", "ludo", true, 2);
            Server.JoinRoom(user, room);
            // After the join, setting an empty imageUrl is enough for the waiting room to list the
            // user by name.
            Server.SetUserVariables(user, new SFSUserVariable("imageUrl", ""));
            Play.Until(() => Host.Commands.Active<UIWaitPrivateRoomPlayer>().Any(p => p.playerName.text == user.Name), "the waiting room");
        }
    

        /// <summary>A second player, logged in from a client of its own, in the room.</summary>
        static ServerUser SecondPlayer(ServerRoom room, string token)
        {
            // A separate SmartFox client logs in to the Ludo zone with the given token. The server
            // then finds that user by the token and puts it in the room.
            var client = new Sfs2X.SmartFox();
            client.Connect(new Sfs2X.Util.ConfigData { Host = Server.Host, Port = Server.Port, Zone = "Ludo" });
            var login = new SFSObject();
            login.PutUtfString("token", token);
            client.Send(new Sfs2X.Requests.LoginRequest("", "", "Ludo", login));
            var other = Server.GetUser(token);
            Server.JoinRoom(other, room);
            return other;
        }

        /// <summary>Seats another player at a slot, as the server's variables do, and gives its seat view.</summary>
        static LudoPlayerViewHolder SeatOf(ServerUser other, int slot)
        {
            Server.SetUserVariables(other, new SFSUserVariable("slot", slot), new SFSUserVariable("characterName", "Boy"));
            // The null-conditional check keeps waiting both while the entity does not exist yet
            // and while it has no seat view.
            Play.Until(() => Contexts.sharedInstance.ludo.GetEntityWithPlayerId(other.Name)?.hasLudoPlayerView == true, "the other seat");
            return Contexts.sharedInstance.ludo.GetEntityWithPlayerId(other.Name).ludoPlayerView.value;
        }

        [Fact]
        public void AnotherSeatsTokensStandOnItsCellsAndItsTimeoutsShow()
        {
            var (_, room) = Seated("ludo-cells");
            var other = SecondPlayer(room, "token-ludo-cells-other");
            var seat = SeatOf(other, 2);
            var tokens = new SFSArray();
            // Ids come from tokens.Count before each add, so they run 0 to 3; positions 53 and 10
            // are checked below, while the zeros are not.
            foreach (var position in new[] { 53, 10, 0, 0 })
            {
                var token = new SFSObject();
                token.PutInt("id", tokens.Count);
                token.PutInt("position", position);
                tokens.AddSFSObject(token);
            }
            Server.SetUserVariables(other, new SFSUserVariable("tokens", tokens), new SFSUserVariable("timeouts", 2));
            Play.Frames(3);
            // board slot 2 is two seats on from the local player's: home track 2, and track cell 10 + 2 * 13
            Assert.Equal(UnityEngine.GameObject.Find("HomeTrack2Cell1").transform.position, seat.tokenViews[0].transform.position);
            Assert.Equal(UnityEngine.GameObject.Find("TrackCell36").transform.position, seat.tokenViews[1].transform.position);
            // A timeouts value of 2 turns exactly two indicators red.
            Assert.Equal(2, seat.timeoutIndicators.Count(indicator => indicator.color == UnityEngine.Color.red));
        }

        [Fact]
        public void LeavingChangingTablesAndSeatsThatGo()
        {
            var (user, room) = Seated("ludo-leave");
            var other = SecondPlayer(room, "token-ludo-other");
            var leaving = new SFSObject();
            leaving.PutUtfString("username", other.Name);
            // Both leave commands are checked. The other player is reseated each round because the
            // previous round removed its entity.
            foreach (var cmd in new[] { "user_left", "user_leaved" })
            {
                var seat = SeatOf(other, 1);
                Assert.True(Play.Shows(other.Name) && seat.tokenViews[0].gameObject.activeSelf);
                Server.Send(cmd, leaving, room);
                Play.Until(() => !seat.tokenViews[0].gameObject.activeSelf, "the seat emptied by " + cmd);
                Assert.Null(Contexts.sharedInstance.ludo.GetEntityWithPlayerId(other.Name));
            }

            // A user who leaves with timeout set sees the Timeout alert.
            Server.SetUserVariables(user, new SFSUserVariable("timeout", true));
            Server.LeaveRoom(user, room);
            Play.Until(() => Play.Shows("Timeout"), "the timeout alert");

            // Cleared so the wait below sees only a join sent by the table change, not the one
            // from Seated.
            Server.ExtensionRequests.Clear();
            Server.JoinRoom(user, room);
            Play.Frames(3);
            Play.Run("click Ludo.InputManager.OnChangeTable");
            Play.Until(() => Request("req::join::ludo") != null, "a new table");
            Assert.DoesNotContain(user, room.Users);

            // An error with back_to_lobby shows its message and returns to the Dashboard.
            var error = new SFSObject();
            error.PutUtfString("message", "Table closed");
            error.PutBool("back_to_lobby", true);
            Server.Send("error", error, user);
            Play.Until(() => Play.Shows("Table closed"), "the error toast");
            Play.Until(() => SceneManager.GetActiveScene().name == "Dashboard", "the lobby");
        }

        [Fact]
        public void AReconnectedUserReentersItsGameRoom()
        {
            var room = Server.CreateRoom("ludo-rejoin-room", "ludo", true, 2);
            // On join, the server seeds the user's slot, character and display name, seats it in
            // the prepared room and answers rejoined, so login lands straight in Ludo. The
            // callback is cleared in the finally block.
            Server.RoomJoinedParams = user =>
            {
                user.Variables["slot"] = new SFSUserVariable("slot", 0);
                user.Variables["characterName"] = new SFSUserVariable("characterName", "Boy");
                user.Variables["displayName"] = new SFSUserVariable("displayName", "Rejoiner");
                Server.JoinRoom(user, room);
                var answer = new SFSObject();
                answer.PutBool("rejoined", true);
                return answer;
            };
            try
            {
                LoginToDashboard("ludo-rejoin", "Ludo");
            }
            finally
            {
                Server.RoomJoinedParams = null;
            }
            // The display name from the seeded variables appears on the rejoined seat.
            Play.Until(() => Play.Shows("Rejoiner"), "the seat of the rejoined user");
        }
    }
}
