/*
 * Drives the Dashboard scene end to end: each test logs in a fresh guest, waits until the
 * Dashboard is active, then pushes server commands to that user or runs UI handlers by name and
 * checks the visible texts, the extension requests sent back and the backend requests recorded.
 * Enter has to come first in a test, because it sets the user that Push and Sent send to and
 * filter on. Helpers either wait on a condition with Play.Until or advance a few frames, so that
 * the game has handled an event before the test asserts. Some tests change shared static state
 * such as PlayerPrefs, picked picture paths, share targets, culture or location, and put parts of
 * it back afterwards.
 */
using System.IO;
using System.Linq;
using Sfs2X.Entities.Data;
using SmartFoxServer.StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DashboardTests
    {
        static SfsServer Server => Host.Player.SmartFox;
        static Backend.BackendServer Backend => Host.Player.Backend;
        /// <summary>
        /// The server-side user of the guest that Enter logged in; null until Enter runs, so Push
        /// and Sent need Enter first.
        /// </summary>
        ServerUser user;

        /// <summary>Logs in as a known guest, as LoginTests does, and waits on the Dashboard.</summary>
        void Enter(string id, bool stateAllowed = true)
        {
            // The token is registered with the backend before the guest login, and the same token
            // is used afterwards to look the user up on the server.
            Backend.AddUser("token-" + id);
            Play.LoginAsGuest(id);
            // The default app_version answer with its empty guide link replaced by a filled one,
            // which ShareAndLinks later expects the RummyGuide button to open.
            Backend.SetResponse("app_version", global::Backend.BackendServer.DefaultAppVersionJson
                .Replace("\"rummy_guide_link\":\"\"", "\"rummy_guide_link\":\"https://www.example.com/guide\""));
            // Only with stateAllowed false does check_state become a refusal with status 0;
            // otherwise the answer already set on the backend stays.
            if (!stateAllowed) Backend.SetResponse("check_state", "{\"status\":0,\"message\":\"Not in your state\",\"data\":0}");
            Play.Until(() => SceneManager.GetActiveScene().name == "Dashboard", "the Dashboard");
            // The scene name alone only proves the load; the extra frames let the Dashboard's
            // scripts run before the user is looked up and the test acts.
            Play.Frames(5);
            user = Server.GetUser("token-" + id);
        }

        /// <summary>
        /// The visible texts are matched as name, a colon and a space, then the text; for example
        /// Shows("MainWallet", "₹1,000") looks for "MainWallet: ₹1,000".
        /// </summary>
        static bool Shows(string name, string text) => Host.Commands.ActiveTexts().Contains(name + ": " + text);

        /// <summary>
        /// First throws if no active component of type T has that object name, and takes the first
        /// one when several share it.
        /// </summary>
        static T Named<T>(string name) where T : Component => Host.Commands.Active<T>().First(c => c.gameObject.name == name);

        void Push(string cmd, params (string key, object value)[] fields)
        {
            var data = new SFSObject();
            foreach (var (key, value) in fields)
            {
                // Ints and bools keep their SFS types; every other value is cast to string, so a
                // value of another type throws InvalidCastException.
                if (value is int i) data.PutInt(key, i);
                else if (value is bool b) data.PutBool(key, b);
                else data.PutUtfString(key, (string)value);
            }
            Server.Send(cmd, data, user);
            // Three frames give the client time to receive and handle the command before the
            // caller asserts.
            Play.Frames(3);
        }

        /// <summary>
        /// Defaults are 100 in the main wallet and status 3, used for both bank_status and
        /// pan_status; the withdraw test passes status 1 and then 3 to switch between pending and
        /// verified KYC.
        /// </summary>
        void SyncProfile(int mainWallet = 100, int status = 3) => Push("sync_profile",
            ("numeric_id", 7), ("displayName", "Sam"), ("imageUrl", Backend.Prefix + "pic.png"), ("mainWallet", mainWallet),
            ("winWallet", 50), ("extraWallet", 25), ("email", "sam@example.com"), ("mobile", "9876500001"),
            ("otp_verified", true), ("email_verified", true), ("bank_status", status), ("pan_status", status),
            ("total_match", 10), ("total_win", 3), ("rummy_total_match", 4), ("rummy_total_win", 2),
            ("notificationCount", 3), ("referral_code", "REF777"), ("collectable", false));

        ExtensionCall Sent(string cmd)
        {
            // Waits until the client has sent the command for this user, then returns the latest
            // such request, so a repeated command yields its newest parameters.
            Play.Until(() => Server.ExtensionRequests.Any(c => c.Cmd == cmd && c.User == user), cmd);
            return Server.ExtensionRequests.Last(c => c.Cmd == cmd && c.User == user);
        }

        static void Reopen(Component dialog)
        {
            // Turning the dialog off and on runs its disable and enable handlers again; the
            // referral test changes the backend answer between reopens and expects the shown rows
            // to follow.
            dialog.gameObject.SetActive(false);
            dialog.gameObject.SetActive(true);
            Play.Frames(3);
        }

        [Fact]
        public void SyncProfileFillsTheBinders()
        {
            Enter("dash-profile");
            SyncProfile(mainWallet: 1000);
            // The total wallet is main plus win plus extra: 1000 + 50 + 25 = 1075, shown with a
            // thousands separator as ₹1,075.
            Assert.True(Shows("MainWallet", "₹1,000") && Shows("WinWallet", "₹50") && Shows("ExtraWallet", "₹25"));
            Assert.True(Shows("TotalWallet", "₹1,075") && Shows("UserName", "Sam"));
            // TotalMatch is total_match plus rummy_total_match, 10 + 4 = 14, and WonMatch is
            // total_win plus rummy_total_win, 3 + 2 = 5.
            Assert.True(Shows("TotalMatch", "14") && Shows("WonMatch", "5") && Shows("Count", "3"));
            Assert.Equal("sam@example.com", Named<TMPro.TMP_InputField>("UserEmail").text);
            Assert.Equal("9876500001", Named<TMPro.TMP_InputField>("UserPhone").text);
            // The picture URL lies under the backend's prefix, so a request for /pic.png shows the
            // image was fetched; Requests is read under its own lock, as the backend adds to it
            // while the test waits.
            Play.Until(() => { lock (Backend.Requests) return Backend.Requests.Any(r => r.Path == "/pic.png"); }, "the picture");
        }

        [Fact]
        public void OnlineUsersAndWaitingPlayersThenBackFromAGame()
        {
            Enter("dash-online");
            Server.PushUserCount(Server.Lobby, 42);
            Play.Until(() => Shows("OnlineUsers", "42"), "the online count");
            // The rows come as a JSON string in the data field: one row with 2 players, a room fee
            // of 10 and a count of 3.
            Push("waiting_count", ("data", "[{\"players\":2,\"roomFee\":10,\"count\":3}]"));
            Play.Frames(3);
            Assert.True(Shows("roomFeeText", "₹10") && Shows("countText", "3") && Shows("playersText", "2"));

            // The Dashboard's listeners are as many after a game and back as before it.
            var listeners = Contexts.sharedInstance.network.GetGroup(NetworkMatcher.AnyOf(NetworkMatcher.AnyUserCountListener,
                NetworkMatcher.AnySFSObjectVarListener, NetworkMatcher.AnyPingPongCommandListener));
            // The group is live, so counting it again at the end takes in every listener entity
            // added or removed during the trip to the game and back.
            var before = listeners.Count();
            // Play.Run with "click Class.Method" runs that handler, here leaving the Dashboard for
            // a game against the robot.
            Play.Run("click UIPlayWithRobot.OnPlayButtonClick");
            Play.Until(() => SceneManager.GetActiveScene().name == "Ludo", "the Ludo game");
            Play.Frames(2);
            Play.Run("click Ludo.InputManager.OnBackToLobbyClick");
            Play.Until(() => SceneManager.GetActiveScene().name == "Dashboard", "the Dashboard again");
            // A new value of 43 after the return shows the rebuilt Dashboard still receives
            // user-count updates rather than keeping the earlier 42.
            Server.PushUserCount(Server.Lobby, 43);
            Play.Until(() => Shows("OnlineUsers", "43"), "the online count after the game");
            Assert.Equal(before, listeners.Count());
        }

        [Fact]
        public void LeaderboardRowsFromTheAnswer()
        {
            Enter("dash-leaders");
            // The test waits for the leaderboard request first so that the answer pushed next
            // reaches a Dashboard that has asked for it.
            Sent("control.leaderboard");
            Push("leaderboard", ("value", "[{\"userName\":\"Ann\",\"points\":90},{\"userName\":\"Bob\",\"points\":40}]"));
            // The checks mix rows, the first row's name with the second row's score 40 and rank 2,
            // since each Shows looks across all active texts.
            Assert.True(Shows("playerNameText", "Ann") && Shows("playerScoreText", "40") && Shows("playerRankText", "2"));
        }

        [Fact]
        public void DailyTasksListAndCollect()
        {
            Enter("dash-tasks");
            Sent("control.get_daily_task");
            // One task with progress 3 of target 3, completed but not yet collected; the progress
            // text reads "3/3".
            Push("get_daily_task", ("value", "[{\"taskKey\":\"play3\",\"description\":\"Play 3 games\",\"progress\":3,\"completed\":true,\"collected\":false,\"reward\":50,\"target\":3}]"));
            Assert.True(Shows("descriptionText", "Play 3 games") && Shows("progressText", "3/3"));
            // The collect button of the first listed task should send that row's key and reward.
            Host.Commands.Active<DailyTaskItem>()[0].collectButton.onClick.Invoke();
            var collect = Sent("control.collect_task_reward").Params;
            Assert.Equal(("play3", 50), (collect.GetUtfString("taskKey"), collect.GetInt("reward")));
        }

        [Fact]
        public void SpinWheelSendsTheRewardAndShowCollectOpensThePopup()
        {
            Enter("dash-spin");
            Play.Run("click SpinWheelController.OnSpinButtonClick");
            // The wheel picks the reward itself, so the test only checks that the sent amount is
            // one of the wheel's rewards and echoes it back in show_collect.
            var coins = Sent("control.add_coins").Params.GetInt("coins");
            Assert.Contains(coins, Host.Commands.Active<SpinWheelController>()[0].wheelRewards);
            Push("show_collect", ("coins", coins));
            Assert.True(Shows("Coins", coins.ToString()));
        }

        [Fact]
        public void ShopSelectsOwnedUnlocksWhenTheWalletAllowsAndRefusesOtherwise()
        {
            // Clearing the saved character and the girl unlock means the shop starts with nothing
            // owned but the default, which it saves as Boy.
            PlayerPrefs.SetString("Character", "");
            PlayerPrefs.SetInt("CharacterGirl", 0);
            Enter("dash-shop");
            Assert.Equal("Boy", PlayerPrefs.GetString("Character", ""));
            var girl = Named<LudoShopItem>("ShopItemGirl");
            SyncProfile(mainWallet: 100);
            // With 100 in the main wallet the 500-coin unlock is refused: the not-enough panel
            // shows and no unlock_item request is sent.
            girl.OnButtonClick();
            Assert.True(girl.ludoShop.notEnoughChipsPanel.activeSelf);
            Assert.DoesNotContain(Server.ExtensionRequests, c => c.Cmd == "control.unlock_item" && c.User == user);

            SyncProfile(mainWallet: 1000);
            // With 1000 the same click sends the unlock request with its price and item.
            girl.OnButtonClick();
            var unlock = Sent("control.unlock_item").Params;
            Assert.Equal((500, "Character", "Girl"), (unlock.GetInt("coins"), unlock.GetUtfString("category"), unlock.GetUtfString("subcategory")));
            // Only the server's UnlockItem reply turns the button to Select; a further click then
            // saves Girl as the chosen character.
            Push("UnlockItem", ("category", "Character"), ("subcategory", "Girl"));
            Assert.Equal("Select", girl.buttonText.text);
            girl.OnButtonClick();
            Assert.Equal("Girl", PlayerPrefs.GetString("Character", ""));
        }

        [Fact]
        public void ReferralsListedSharedAndTheCodeCopied()
        {
            Enter("dash-referral");
            SyncProfile();
            // One referral row in the answer; reopening the dialog should list it.
            Backend.SetResponse("referral_records", "{\"status\":1,\"message\":\"\",\"data\":[{\"name\":\"Ann\",\"numeric_id\":\"12\",\"matches\":\"2\",\"amount\":\"10\"}]}");
            var dialog = Host.Commands.Active<ReferralDialog>()[0];
            Reopen(dialog);
            Play.Until(() => Shows("txtplayernameid", "Ann"), "the referral row");
            // An empty data list must hide the earlier row, and a later non-empty answer must show
            // a row again.
            Backend.SetResponse("referral_records", "{\"status\":1,\"message\":\"\",\"data\":[]}");
            Reopen(dialog);
            Play.Until(() => !Shows("txtplayernameid", "Ann"), "the row hidden");
            Backend.SetResponse("referral_records", "{\"status\":1,\"message\":\"\",\"data\":[{\"name\":\"Bob\",\"numeric_id\":\"13\",\"matches\":\"1\",\"amount\":\"10\"}]}");
            Reopen(dialog);
            Play.Until(() => Shows("txtplayernameid", "Bob"), "the row shown again");
            // The referral code comes from the earlier sync_profile push.
            Assert.Equal("REF777", dialog.ReferalCodeTxt.text);
            Play.Run("click ReferralDialog.onReferralButtonClick");
            Assert.Contains("REF777", NativeShare.LastText);
            Play.Run("click ReferralDialog.onCodeClick");
            // Copying the code puts it in the system clipboard.
            Assert.Equal("REF777", GUIUtility.systemCopyBuffer);
        }

        [Fact]
        public void OffersOpenTheTableOfferAndCouponsTheDeposit()
        {
            Enter("dash-offers");
            // A body that is not JSON makes the offers fetch fail; the test waits for the logged
            // error and checks the loading text was cleared.
            Backend.SetResponse("offer/offer_history", "Server error");
            Play.Run("click NotificationScreen.onShow");
            Play.Until(() => Play.Output.Contains("Catch Error"), "the failed offers");
            Assert.False(Play.Shows("Loading.."));
            // One offer entry and one coupon entry; the coupon is listed under its coupon_title,
            // the offer under its title.
            Backend.SetResponse("offer/offer_history", "{\"status\":1,\"message\":\"\",\"data\":[" +
                "{\"title\":\"Ten off\",\"description\":\"On 10 tables\",\"section_type\":\"offer\",\"lower_limit\":10}," +
                "{\"title\":\"Gift\",\"coupon_title\":\"Bonus 5\",\"description\":\"Use C5\",\"section_type\":\"coupon\",\"coupon_code\":\"C5\",\"coupon_value\":5}]}");
            Play.Run("click NotificationScreen.onShow");
            Play.Until(() => Shows("textTitle", "Bonus 5"), "the offers");
            Assert.True(Shows("textTitle", "Ten off"));
            // Showing the offers also asks the server to reload the profile.
            Sent("control.sync_profile_reload");
            var records = Host.Commands.Active<MyNotificationRecords>();
            // The first record is the offer, which opens the play-online canvas; the second, the
            // coupon, only shows a Coming Soon message.
            records[0].btnView.GetComponent<Button>().onClick.Invoke();
            Assert.True(Host.Commands.Active<UIPlayOnline>()[0].Canvas.activeSelf);
            records[1].btnView.GetComponent<Button>().onClick.Invoke();
            Assert.True(Shows("Message", "Coming Soon"));
        }

        [Fact]
        public void WithdrawNeedsKycAndListsHistoryAndTransactions()
        {
            Enter("dash-withdraw");
            // With bank and PAN status 1 the bank button shows the KYC-pending alert, and its OK
            // switches to account verification instead of the withdrawal panel.
            SyncProfile(status: 1);
            var withdraw = Host.Commands.Active<WithdrawalUIDialog>()[0];
            Play.Run("click WithdrawalUIDialog.onBankButtonClick");
            Assert.True(Shows("Message", "Your kyc is pending"));
            Play.Run("click AlertDialog.OkButton");
            Assert.True(withdraw.AccountVerificationUI.activeSelf && !withdraw.WithdrawalUI.activeSelf);
            // With status 3 the same button opens the withdrawal panel.
            SyncProfile(status: 3);
            Play.Run("click WithdrawalUIDialog.onBankButtonClick");
            Assert.True(withdraw.WithdrawalUI.activeSelf);

            // Mode upi is shown as UPI, status A as Accept and amount 100 as ₹100.
            Backend.SetResponse("withdrawl_history", "{\"status\":1,\"message\":\"\",\"data\":[{\"mode\":\"upi\",\"amount\":\"100\",\"status\":\"A\",\"created_at\":\"1700000000\"}]}");
            Play.Run("tap WithdrawalHistory");
            Play.Until(() => Shows("textMode", "UPI"), "the withdrawal row");
            Assert.True(Shows("textStatus", "Accept") && Shows("textAmount", "₹100"));
            Play.Run("tap CloseWithdrawalHistory");
            // Closing and reopening the history with a new answer must replace the old row, not
            // add to it.
            Backend.SetResponse("withdrawl_history", "{\"status\":1,\"message\":\"\",\"data\":[{\"mode\":\"neft\",\"amount\":\"50\",\"status\":\"P\",\"created_at\":\"1700000000\"}]}");
            Play.Run("tap WithdrawalHistory");
            Play.Until(() => Shows("textMode", "NEFT"), "the new withdrawal row");
            Assert.False(Shows("textMode", "UPI"));

            // Filled directly without a server: type G reads GAME, status S reads Success, and a
            // negative amount keeps its sign after the rupee sign.
            Host.Commands.Active<TrasnsactionDetails>()[0].setData(new TransactionDetail
                { txn_type = "G", txn_amount = "-10", txn_main_amount = "-10", txn_win_amount = "0", extra_Cash = "0", status = "S" });
            Assert.True(Shows("txttransType", "GAME") && Shows("txttrnasamount", "₹-10") && Shows("txttransStatus", "Success"));
        }

        [Fact]
        public void ProfilePictureUploadThenReload()
        {
            Enter("dash-picture");
            var picture = Path.GetTempFileName();
            Backend.SetResponse("profile_update", "{\"status\":1,\"message\":\"\",\"data\":\"\"}");
            // Gallery and camera both return the same temporary file, so each of the two loop
            // passes uploads once.
            NativeGallery.NextPickedPath = NativeCamera.NextPicturePath = picture;
            // Counting the reloads already sent lets the wait below require two new ones.
            var before = Server.ExtensionRequests.Count(c => c.Cmd == "control.sync_profile_reload");
            foreach (var pick in new[] { "onGalleryClick", "onCameraClick" })
            {
                Play.Run("click UpdateProfilePic.OnPicUpdateClick");
                Play.Run("click SelectImageUI." + pick);
                Play.Frames(3);
            }
            Play.Until(() => Server.ExtensionRequests.Count(c => c.Cmd == "control.sync_profile_reload") >= before + 2, "two reloads");
            // Each of the two uploads should post profile_pic as pic.png, whatever name the
            // temporary file has.
            lock (Backend.Requests) Assert.Equal(2, Backend.Requests.Count(r => r.Path.EndsWith("profile_update") && r.Form["profile_pic"] == "pic.png"));
            // Cleared so that later tests pick no picture.
            NativeGallery.NextPickedPath = NativeCamera.NextPicturePath = null;
        }

        [Fact]
        public void LinkFacebookThenLogOutFromProfileAndSettings()
        {
            // Apple sign-in is marked supported before entering the Dashboard, and the flag is
            // cleared again once the Apple link has been clicked.
            AppleAuth.AppleAuthManager.IsCurrentPlatformSupported = true;
            Enter("dash-link");
            // The test user is set only around the click: the link signs in as this per-test user,
            // then the shared default is put back.
            Facebook.Unity.FB.TestUser = "facebook-dash-link";
            Play.Run("click DashboardUI.LinkFacebookClick");
            Facebook.Unity.FB.TestUser = "facebook-user-1";
            Play.Until(() => AuthManager.Instance.HasFacebookProvider, "the Facebook link");
            Play.Frames(3);
            // Once the link is done the account-linking progress text must be gone.
            Assert.False(Play.Shows("Account Linking.."));
            AppleAuth.AppleAuthManager.TestUser = "apple-dash-link";
            Play.Run("click DashboardUI.LinkAppleClick");
            (AppleAuth.AppleAuthManager.TestUser, AppleAuth.AppleAuthManager.IsCurrentPlatformSupported) = ("apple-user-1", false);
            Play.Until(() => AuthManager.Instance.HasAppleProvider, "the Apple link");
            Play.Run("click ProfileDialog.OnLogoutClick");
            Play.Until(() => SceneManager.GetActiveScene().name == "Login", "Login");
            Play.Frames(5);
            // Logging out from the profile dialog clears the signed-in user and returns to Login.
            Assert.Null(AuthManager.Instance.CurrentUser);
            Enter("dash-link2");
            Facebook.Unity.FB.TestUser = "facebook-dash-link";
            // The second guest tries to link the same social account, which is expected to raise a
            // link conflict that, once confirmed, moves the link to this account.
            Play.Run("click DashboardUI.LinkFacebookClick");
            Facebook.Unity.FB.TestUser = "facebook-user-1";
            Play.Until(() => Play.Shows("Link Account encountered an error."), "the link conflict");
            Play.Run("click AuthManager.ConfirmLinkConflict");
            Play.Until(() => AuthManager.Instance.HasFacebookProvider, "the link that replaces the other account");
            Play.Frames(3);
            Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut(); // the session ends at Firebase
            Assert.Null(AuthManager.Instance.CurrentUser);
            // The settings dialog's logout must still return to Login after the session has
            // already ended.
            Play.Run("click SettingDialog.OnLogoutClick");
            Play.Until(() => SceneManager.GetActiveScene().name == "Login", "Login");
        }

        [Fact]
        public void SettingsMusicSoundAndLanguage()
        {
            Enter("dash-settings");
            var music = Host.Commands.Active<DashboardController>()[0].musicAudioSource;
            Assert.True(music.isPlaying && music.volume > 0);
            Play.Run("click SettingDialog.OnMusicClick");
            // The music button toggles between silent and a volume of 0.5.
            Assert.Equal(0f, music.volume);
            Play.Run("click SettingDialog.OnMusicClick");
            Assert.Equal(0.5f, music.volume);
            Play.Run("click SettingDialog.OnSoundEffectClick");
            Assert.True(Shows("soundEffectsText", "Sound Effects On"));

            // Choosing language index 1 and restarting the Dashboard with its data kept checks
            // that the choice is saved and that localized strings switch.
            Play.Run("click SettingDialog.OnLanguageValueChanged 1");
            Play.Start("Dashboard", keepData: true);
            Assert.Equal(1, Host.Commands.Active<SettingDialog>()[0].languageSelectionDropdown.value);
            Assert.StartsWith("खेल", Common.Language.LanguageManager.GetString("game_start_count_down"));
        }

        [Fact]
        public void ShareAndLinks()
        {
            Enter("dash-share");
            Play.Run("click Preference.OnFacebookShareButtonClick");
            // The share is reported to the server with its type.
            Assert.Equal("facebook", Sent("control.app_share").Params.GetUtfString("type"));
            Play.Run("click Preference.OnWhatsappShareButtonClick");
            Assert.True(Shows("Message", "WhatsApp not installed!"));
            // Only once the WhatsApp target is installed is the share sent; the targets are
            // cleared straight after so later tests see none installed.
            NativeShare.InstalledTargets.Add("com.whatsapp");
            Play.Run("click Preference.OnWhatsappShareButtonClick");
            NativeShare.InstalledTargets.Clear();
            Play.Until(() => Server.ExtensionRequests.Any(c => c.User == user && c.Params.GetUtfString("type") == "whatsapp"), "the WhatsApp share");
            Play.Run("click UIMainMenu.OnShareButtonClick");
            Assert.Equal("Play Ludo with me: https://play.google.com/store/apps/details?id=com.example.game", NativeShare.LastText);

            // Each settings button should open its link as the last opened URL.
            foreach (var (click, url) in new[] {
                ("Preference.OnRateUsButtonClick", "https://play.google.com/store/apps/details?id=com.example.game"),
                ("Preference.OnSupportButtonClick", "mailto:support@example.com"),
                ("Preference.OnWebButtonClick", "https://www.example.com") })
            {
                Play.Run("click " + click);
                Assert.Equal(url, Application.lastOpenedURL);
            }
            foreach (var (button, url) in new[] {
                ("WhatsAppSupport", "https://api.whatsapp.com/send?phone=910000000000&"), ("TollFree", "tel://18000000000"),
                ("OpenInstagram", "https://www.instagram.com/example"), ("RummyGuide", "https://www.example.com/guide") })
            {
                Named<Button>(button).onClick.Invoke();
                // StartsWith, since these links may carry more text after the prefix.
                Assert.StartsWith(url, Application.lastOpenedURL);
            }
        }

        [Fact]
        public void PingShowsStrengthAndALostConnectionGoesToLogin()
        {
            Enter("dash-network");
            Server.PushPingPong(user, 200);
            Play.Frames(3);
            var bars = Host.Commands.Active<NetworkStrengthIndicator>()[0].strengthBars;
            // bars[3] is taken as the colour of an unlit bar; after a ping value of 200, three
            // bars must have a different colour.
            Assert.Equal(3, bars.Count(b => b.color != bars[3].color));
            // The panel is taken while the Dashboard is up and checked after the dropped
            // connection has led to Login.
            var reconnectPanel = DashboardUI.Instance.noInternetPanel;
            Server.Drop(user, "idle");
            Play.Until(() => SceneManager.GetActiveScene().name == "Login", "Login");
            Assert.True(reconnectPanel.activeSelf);
        }

        [Fact]
        public void StateCheckSendsTheLocationAndARefusedStateQuits()
        {
            Enter("dash-state-ok");
            // The first guest's check must carry its token and, being allowed, leave the alert
            // closed.
            Play.Until(() => { lock (Backend.Requests) return Backend.Requests.Any(r => r.Path.EndsWith("check_state") && r.Form["token"] == "token-dash-state-ok"); }, "the allowed check");
            Play.Frames(5);
            Assert.False(AlertDialog.Instance.panel.activeSelf);
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // German culture writes decimals with a comma, so expecting "12.5" below shows the
            // coordinates are sent in invariant format.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Input.location.lastData = new LocationInfo { latitude = 12.5f, longitude = 77.25f };
            try
            {
                Enter("dash-state", stateAllowed: false);
                Play.Until(() => Shows("Message", "Not in your state"), "the state alert");
            }
            finally
            {
                (System.Globalization.CultureInfo.CurrentCulture, Input.location.lastData) = (culture, default);
            }
            // The last check_state form belongs to the refused guest, with the location set above.
            var check = Play.LastForm("check_state");
            Assert.Equal(("12.5", "77.25", "token-dash-state"), (check["latitude"], check["longitude"], check["token"]));
            Play.Run("click AlertDialog.OkButton");
            // Confirming the refusal alert asks the player loop to quit.
            Assert.True(PlayerLoop.QuitRequested);
        }
    }
}
