/*
 * The Dashboard scene.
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
        /// Builds the Dashboard scene when it is loaded. Each helper below only creates new named
        /// GameObjects and wires their fields, and none reads objects another helper made, so the
        /// order of the calls only decides the order in which objects are created.
        /// </summary>
        static void Dashboard()
        {
            Add<DashboardController>("DashboardController").sounds = Resources.Load<Sounds>("Sounds");
            // The panel comes from Panel, so it starts hidden and is not parented under
            // DashboardUI.
            Add<DashboardUI>("DashboardUI").noInternetPanel = Panel("NoInternetPanel");
            PlayScreens();
            Dialogs();
            Profile();
            Lists();
            Shop();
            Wallet();
            Settings();
            Links();
        }

        /// <summary>The screens that start a game: Ludo online, with friends, with robots, pass and play, and Rummy.</summary>
        static void PlayScreens()
        {
            // Canvas is a hidden panel and both player-count toggles become its children, so they
            // are inactive in the hierarchy; Commands.Active, and through it tap, cannot see them
            // until the canvas is shown.
            var online = Add<UIPlayOnline>("UIPlayOnline");
            online.Canvas = Panel("PlayOnlineCanvas");
            // TwoPlayers starts on and FourPlayers off. PlayerCount sets isOn before it adds its
            // listener, so these starting values do not call onPlayerUpdate.
            var two = PlayerCount(online, "TwoPlayers", 2, true);
            var four = PlayerCount(online, "FourPlayers", 4, false);
            // Trace: turning four on runs its onPlayerUpdate listener, then this pair sets two to
            // false. That fires two's onPlayerUpdate as well, and two's own rule (four &= !false)
            // leaves four on, so onPlayerUpdate runs twice. Turning the only toggle that is on off
            // leaves both off, because x &= true changes nothing.
            two.onValueChanged.AddListener(on => four.isOn &= !on); // one on at a time, as in a toggle group
            four.onValueChanged.AddListener(on => two.isOn &= !on);
            var friends = Add<UIPlayWithFriends>("UIPlayWithFriends");
            // OnAmountSelect takes no argument, so the lambda drops the dropdown, while
            // OnPlayerSelect is passed as a method group that takes it. Only the amount dropdown
            // is stored on friends; the player one is reached by name, and `tap LudoPlayers 1`
            // picks "3".
            friends.dropDownofAmount = Choices("EntryAmount", _ => friends.OnAmountSelect(), "10", "50", "100");
            Choices("LudoPlayers", friends.OnPlayerSelect, "2", "3", "4");
            // Created inactive, so Active skips it. While it stays hidden, `click
            // JoinOwnRoomDialog.X` reaches the active JoinOwnRoomDialog that Lists adds.
            friends.JoinOwnRoomUI = Add<JoinOwnRoomDialog>("OwnRoom", false).gameObject;
            Add<UIPlayWithRobot>("UIPlayWithRobot");
            // Four objects, PlayerName1 to PlayerName4, in that list order. Each carries a
            // CanvasGroup, and its TMP_InputField is added to the same object.
            Add<UIPassAndPlay>("UIPassAndPlay").playerNamesText =
                Enumerable.Range(1, 4).Select(i => Add<CanvasGroup>("PlayerName" + i).gameObject.AddComponent<TMP_InputField>()).ToList();
            // Mirrors the friends screen: amount dropdown stored, player dropdown reached by name,
            // and a hidden own-room dialog.
            var rummy = Add<RummyUIPlayWithFriends>("RummyUIPlayWithFriends");
            rummy.dropDownofAmount = Choices("RummyPoints", _ => rummy.OnAmountSelect(), "10", "50", "100");
            // Five options, so index n shows n + 2 players: `tap RummyPlayers 4` picks "6".
            Choices("RummyPlayers", rummy.OnPlayerSelect, "2", "3", "4", "5", "6");
            rummy.JoinOwnRoomUI = Add<JoinOwnRoomDialog>("RummyOwnRoom", false).gameObject;
        }

        /// <summary>A toggle of the play-online screen that sets the player count; a change updates the offer.</summary>
        static Toggle PlayerCount(UIPlayOnline online, string name, int count, bool on)
        {
            // Parented under the hidden canvas, so the toggle is active itself but hidden in the
            // hierarchy.
            var toggle = Child<Toggle>(online.Canvas, name);
            toggle.isOn = on;
            // PlayerCountToggle on the same object carries the count, 2 or 4, that this toggle
            // stands for.
            toggle.gameObject.AddComponent<PlayerCountToggle>().PlayerCount = count;
            // The bool is dropped, so onPlayerUpdate runs on every change, on or off.
            toggle.onValueChanged.AddListener(_ => online.onPlayerUpdate());
            return toggle;
        }

        /// <summary>A dropdown with these options; picking one calls onPick with the dropdown.</summary>
        static Dropdown Choices(string name, UnityEngine.Events.UnityAction<Dropdown> onPick, params string[] options)
        {
            // A top-level active object, so `tap <name> n` finds it by its object name and sets
            // its value to n.
            var dropdown = Add<Dropdown>(name);
            // Replaces the option list, so option index i is options[i]; for EntryAmount index 1
            // is "50".
            dropdown.options = options.Select(option => new Dropdown.OptionData(option)).ToList();
            // The listener passes the dropdown itself, not the new index. Setting value to the
            // index already shown raises no change, so onPick does not run.
            dropdown.onValueChanged.AddListener(_ => onPick(dropdown));
            return dropdown;
        }

        /// <summary>The profile's texts, each binder on its own text, the picture, the Profile dialog and the picture pick.</summary>
        static void Profile()
        {
            // Each binder shares its object with its text, so `show` prints that text under the
            // object name, for example "MainWallet: " followed by the text whenever it is not
            // empty.
            Binder<TextMeshProUGUI, ChipsTextBinder>("MainWallet");
            Binder<TextMeshProUGUI, WinChipsTextBinder>("WinWallet");
            Binder<TextMeshProUGUI, ExtraWalletTextBinder>("ExtraWallet");
            Binder<TextMeshProUGUI, TotalWalletTextBinder>("TotalWallet");
            Binder<TextMeshProUGUI, UserNameTextBinder>("UserName");
            Binder<TextMeshProUGUI, UserTotalMatchScoreTextBinder>("TotalMatch");
            Binder<TextMeshProUGUI, UserWonMatchScoreTextBinder>("WonMatch");
            Binder<TextMeshProUGUI, OnlinePlayerTextBinder>("OnlineUsers");
            // These two binders sit on input fields rather than on TMP texts.
            Binder<TMP_InputField, UserEmailTextBinder>("UserEmail");
            Binder<TMP_InputField, UserPhoneNumberTextBinder>("UserPhone");
            Binder<NetworkRawImage, UserProfilePicBinder>("ProfilePic");
            // Legacy UI Text components; `show` lists them through its UnityEngine.UI.Text pass.
            Binder<Text, EmailTextBinder>("ContactEmail");
            Binder<Text, ContectUsNumberBinder>("ContactNumber");
            Binder<Text, TollFreeTextBinder>("TollFreeNumber");
            // The badge is a hidden panel and the Count text is its child, so `show` leaves that
            // text out until the badge is activated.
            var badge = Panel("NotificationBadge");
            var notifications = Add<NotificationTextBinder>("NotificationCount");
            notifications.badgeObj = badge;
            notifications._notificationCountText = Child<TextMeshProUGUI>(badge, "Count");
            Add<ProfileDialog>("ProfileDialog");
            Add<ProfileDetailDialog>("ProfileDetailDialog");
            Add<SelectImageUI>("SelectImageUI");
            Add<UpdateProfilePic>("UpdateProfilePic");
        }

        /// <summary>Leaderboard, daily tasks, spin wheel, collect popup, waiting players, referrals and offers.</summary>
        static void Lists()
        {
            // The item template lives under a hidden LeaderboardItemPrefabs holder, so the
            // template itself is never among the active objects.
            Add<UILeaderboard>("UILeaderboard").leaderboardItemViewPrefab = Prefab<LeaderboardItemView>("LeaderboardItem");
            var task = Prefab<DailyTaskItem>("DailyTaskItem");
            // An Image is added to the task template's own object, beside its DailyTaskItem.
            task.gameObject.AddComponent<Image>();
            Add<DailyTaskManager>("DailyTaskManager").dailyTaskItemPrefab = task;
            // Eight reward values, kept in this order.
            Add<SpinWheelController>("SpinWheelController").wheelRewards = new List<int> { 10, 20, 50, 100, 200, 500, 1000, 5 };
            var collect = Add<AcceptCoinsDialog>("AcceptCoinsDialog");
            // The coins text is a child of the hidden collect panel, so it stays out of `show`
            // until that panel is active.
            collect.panel = Panel("CollectPanel");
            collect.coinsText = Child<TextMeshProUGUI>(collect.panel, "Coins");
            Add<ParticleManager>("ParticleManager");
            var online = Add<OnlinePlayerScreen>("OnlinePlayerScreen");
            online.canvasObj = Panel("OnlinePlayerCanvas");
            online.onlinePlayerCellView = Prefab<OnlinePlayerCellView>("OnlinePlayerCell");
            var referral = Add<ReferralDialog>("ReferralDialog");
            var referralRecord = Prefab<ReferralRecords>("ReferralRecord");
            // A chained assignment: Parent is set to the template's own GameObject, and that same
            // GameObject becomes ReferPrefab.
            referral.ReferPrefab = referralRecord.Parent = referralRecord.gameObject;
            var notification = Add<NotificationScreen>("NotificationScreen");
            notification.Canvas = Panel("NotificationCanvas");
            var record = Prefab<MyNotificationRecords>("NotificationRecord");
            // btnView is the GameObject of a View button placed under the record template, not the
            // button component.
            record.btnView = Child<Button>(record.gameObject, "View").gameObject;
            notification.defaultObj = record.gameObject;
            Add<PaytmController>("PaytmController");
            // A second JoinOwnRoomDialog, this one active; it is the one found while the own-room
            // dialog from PlayScreens is hidden.
            Add<JoinOwnRoomDialog>("JoinOwnRoomDialog");
        }

        /// <summary>The shop: a free character selected by default and one to unlock.</summary>
        static void Shop()
        {
            var shop = Add<LudoShop>("LudoShop");
            shop.notEnoughChipsPanel = Panel("NotEnoughChips");
            // Two items. Boy costs 0, so freeWithGame and defaultSelected are both true; Girl
            // costs 500, so both are false.
            foreach (var (id, price) in new[] { ("Boy", 0), ("Girl", 500) })
            {
                var item = Add<LudoShopItem>("ShopItem" + id);
                item.ludoShop = shop;
                item.inventoryCategory = "Character";
                item.inventoryId = id;
                // Both flags take the single result of price == 0 through a chained assignment.
                item.freeWithGame = item.defaultSelected = price == 0;
                item.price = price;
            }
        }

        /// <summary>Withdrawal with its KYC gate, its history (a closed dialog with one row of its own, opened
        /// and closed by buttons) and a transaction's details.</summary>
        static void Wallet()
        {
            var withdraw = Add<WithdrawalUIDialog>("WithdrawalUIDialog");
            withdraw.WithdrawalUI = Panel("WithdrawalUI");
            withdraw.AccountVerificationUI = Panel("AccountVerificationUI");
            // The history starts inactive. Its row and close button are its children, so both are
            // hidden with it; `tap CloseWithdrawalHistory` before opening finds no match, and Run
            // prints an error line.
            var history = Add<WithdrawalHistoryDialog>("WithdrawalHistoryDialog", false);
            var record = Prefab<WithdrawalRecords>("WithdrawalRecord");
            var row = Child<WithdrawalRecords>(history.gameObject, "WithdrawalRow");
            // As with referrals, the template's Parent is its own GameObject, which is also the
            // prefab the dialog keeps.
            history.WithdrwalPrefab = record.Parent = record.gameObject;
            // The built-in row also takes its own GameObject as Parent, and it is the only entry
            // in WithdrwalElements.
            row.Parent = row.gameObject;
            history.WithdrwalElements = new List<WithdrawalRecords> { row };
            // Rows are to be placed under the dialog's own transform.
            history.WithdrwalParent = history.transform;
            // A top-level active button, so `tap WithdrawalHistory` always finds it and shows the
            // history.
            Add<Button>("WithdrawalHistory").onClick.AddListener(() => history.gameObject.SetActive(true));
            Child<Button>(history.gameObject, "CloseWithdrawalHistory").onClick.AddListener(() => history.gameObject.SetActive(false));
            Add<TrasnsactionDetails>("TransactionDetails");
        }

        /// <summary>Settings, preferences, network strength and the location state check.</summary>
        static void Settings()
        {
            // Loaded once and given to both Preference and UIMainMenu.
            var constants = Resources.Load<GameConstants>("GameConstants");
            Add<SettingDialog>("SettingDialog");
            Add<Preference>("Preference").gameConstants = constants;
            Add<UIMainMenu>("UIMainMenu").gameConstants = constants;
            var strength = Add<NetworkStrengthIndicator>("NetworkStrengthIndicator");
            // Bar1 to Bar4 become list indexes 0 to 3, each its own top-level Image.
            strength.strengthBars = Enumerable.Range(1, 4).Select(i => Add<Image>("Bar" + i)).ToList();
            (strength.veryPoorLag, strength.poorLag, strength.mediumLag, strength.showToastAtLag) = (500, 300, 150, 1000);
            Add<PingPong>("PingPong");
            Add<PermissionController>("PermissionController");
        }

        /// <summary>Buttons that open an address: WhatsApp support, toll-free, Rummy guide and the social pages.</summary>
        static void Links()
        {
            // Each link is a Button with OpenBrowser on it, plus a second component on the same
            // object that updates it.
            Binder<Button, OpenBrowser>("WhatsAppSupport").gameObject.AddComponent<SupportURLUpdate>();
            Binder<Button, OpenBrowser>("TollFree").gameObject.AddComponent<TollFreeNumberUpdate>();
            Binder<Button, OpenBrowser>("RummyGuide").gameObject.AddComponent<RummyGuideURLUpdate>();
            Add<RummyGuideButtonSet>("RummyGuideButtonSet");
            // One button per member of the GameConstant enum, named "Open" plus the member's name,
            // with its type set to that member; the number of buttons follows the enum.
            foreach (GameConstant type in System.Enum.GetValues(typeof(GameConstant)))
                Binder<Button, OpenBrowserConstant>("Open" + type).type = type;
        }

        /// <summary>A component that reads another one on its own object, such as a text binder on its text.</summary>
        static TBinder Binder<TTarget, TBinder>(string name) where TTarget : Component where TBinder : Component
        {
            // Add creates a new active object named name that holds TTarget. The binder joins the
            // same object, and only the binder is returned; the target is reached through its
            // gameObject.
            return Add<TTarget>(name).gameObject.AddComponent<TBinder>();
        }

        /// <summary>A prefab kept in the scene under a hidden holder; its copies are shown.</summary>
        static T Prefab<T>(string name) where T : Component
        {
            // Example: Prefab<DailyTaskItem>("DailyTaskItem") makes a hidden holder
            // "DailyTaskItemPrefabs" with "DailyTaskItem" under it. The template is active itself
            // but hidden in the hierarchy, so Active never returns it.
            return Child<T>(Panel(name + "Prefabs"), name);
        }
    }
}
