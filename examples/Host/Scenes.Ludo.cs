/*
 * The Ludo scene: online, private, robot and pass-and-play games all start here from GameData.
 * The four seats are siblings 0, 3, 2, 1 of their own parent (a seat's sibling index is its board
 * slot counted from the local player's, which the token paths use); the board's track has 52 cells
 * and each seat's home track 6; each seat and cell stands in a place of its own, and each token's
 * yard place (its homePosition) beside its seat.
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
        /// Builds the board and four seats, then reorders the seats. It then gives the controller
        /// its config, pot text and refs, and adds the result dialog, input, emoji and shared
        /// dialogs.
        /// </summary>
        static void LudoScene()
        {
            var controller = Add<Ludo.LudoController>("LudoController");
            var board = new GameObject("Board");
            // Track holds 52 cells, TrackCell0 to TrackCell51, at local x 0 to 51.
            var track = Cells(board, "Track", 52);
            var homeTracks = new GameObject("HomeTracks").transform;
            homeTracks.SetParent(board.transform);
            // HomeTrack0 to HomeTrack3, six cells each, are set at local y 1 to 4, so they sit
            // apart from one another and from the track at y 0.
            for (var i = 0; i < 4; i++) Cells(homeTracks.gameObject, "HomeTrack" + i, 6).localPosition = new Vector3(0, i + 1, 0);
            var dice = Enumerable.Range(1, 6).Select(i => Resources.Load<Sprite>("Dice" + i)).ToList();
            var seats = new GameObject("Seats");
            // Seats are built in order 0 to 3 under one Seats object, so their sibling indexes
            // start at 0, 1, 2, 3.
            controller.slots = Enumerable.Range(0, 4).Select(i => Seat(seats, i, track, homeTracks, dice)).ToList();
            // Trace: moving slot 1 to index 3 gives the order S0, S2, S3, S1. Moving slot 3 to
            // index 1 then gives S0, S3, S2, S1, so slots 0 to 3 end at sibling indexes 0, 3, 2,
            // 1.
            controller.slots[1].transform.SetSiblingIndex(3);
            controller.slots[3].transform.SetSiblingIndex(1);
            Add<ColorSelector>("ColorSelector").board = board.transform;
            controller.configs = Resources.Load<Ludo.Configs>("Configs");
            // An active top-level text, so `show` prints the pot as "PotAmount: ..." once it is
            // not empty.
            controller.potAmount = Add<TextMeshProUGUI>("PotAmount");
            controller.refs = new Refs
            {
                musicAudioSource = Add<AudioSource>("Music"),
                soundEffectAudioSource = Add<AudioSource>("SoundEffects"),
                sounds = Resources.Load<Sounds>("Sounds"),
                waitingForPlayerPanel = Panel("WaitingForPlayerPanel"),
                noInternetPanel = Panel("NoInternetPanel"),
                privateWaitingPlayers = Enumerable.Range(0, 4)
                    .Select(i => Add<UIWaitPrivateRoomPlayer>("WaitingPlayer" + i).gameObject).ToList(),
                startPrivateGameButton = Add<Button>("StartPrivateGame", false),
                countDownView = Add<CountDownView>("CountDown"),
                ludoCharacterData = Resources.Load<LudoCharacterData>("LudoCharacterData")
            };
            // The countdown's panel is hidden and its text is a child of it, so the text only
            // shows with the panel.
            controller.refs.countDownView.panel = Panel("CountDownPanel");
            controller.refs.countDownView.countDownText = Child<TextMeshProUGUI>(controller.refs.countDownView.panel, "Text");
            ResultDialog();
            Add<Ludo.InputManager>("InputManager");
            var emoji = Add<EmojiManager>("EmojiManager");
            // Three emoji button templates, Smile, Laugh and Angry, each under its own hidden
            // holder, in that list order.
            emoji.emojiPrefabs = new[] { "Smile", "Laugh", "Angry" }.Select(name => Prefab<Button>(name).gameObject).ToList();
            emoji.emojiContent = Add<Transform>("EmojiContent");
            emoji.emojiSpawnPosition = Add<Transform>("EmojiSpawnPosition");
            Add<ParticleManager>("ParticleManager");
            Resources.Load<GameConstants>("GameConstants");
            // Adds Loading, Toast and AlertDialog, which every scene builder here adds.
            Dialogs();
        }

        /// <summary>
        /// Makes a holder named name under parent with count children named name + "Cell" + i at
        /// local x = i; "Track" gives TrackCell0 and on, and a count of 0 leaves the holder empty.
        /// </summary>
        static Transform Cells(GameObject parent, string name, int count)
        {
            var cells = new GameObject(name).transform;
            cells.SetParent(parent.transform);
            for (var i = 0; i < count; i++)
            {
                var cell = new GameObject(name + "Cell" + i).transform;
                cell.SetParent(cells);
                cell.localPosition = new Vector3(i, 0, 0);
            }
            return cells;
        }

        static LudoPlayerViewHolder Seat(GameObject parent, int index, Transform track, Transform homeTracks, List<Sprite> dice)
        {
            var seat = Child<LudoPlayerViewHolder>(parent, "Seat" + index);
            // Seat i stands at local x = i + 1, one unit below the board's row, so seats 0 to 3
            // sit at x 1 to 4.
            seat.transform.localPosition = new Vector3(index + 1, -1, 0);
            seat.profilePicImage = Child<NetworkRawImage>(seat.gameObject, "ProfilePic");
            seat.userName = Child<TextMeshProUGUI>(seat.gameObject, "Name");
            seat.diceView = Child<DiceView>(seat.gameObject, "Dice");
            seat.diceView.diceSprites = dice;
            seat.timeoutIndicators = Enumerable.Range(1, 3).Select(i => Child<Image>(seat.gameObject, "Timeout" + i)).ToList();
            // The popup is created hidden at the top level and then moved under the seat, so its
            // Text child stays hidden until the popup is shown.
            seat.messagePopup = Panel("MessagePopup");
            seat.messagePopup.transform.SetParent(seat.transform);
            Child<Text>(seat.messagePopup, "Text");
            // Each seat gets four tokens, and all sixteen share the one track and one set of home
            // tracks.
            seat.tokenViews = Enumerable.Range(0, 4).Select(i =>
            {
                var token = Child<TokenView>(seat.gameObject, "Token" + i);
                token.track = track;
                token.homeTracks = homeTracks;
                token.homePosition = Child<Transform>(seat.gameObject, "Yard" + i);
                // Yards sit 0.5 below the seat, at x 0, 0.2, 0.4 and 0.6 for tokens 0 to 3.
                token.homePosition.localPosition = new Vector3(i * 0.2f, -0.5f, 0);
                return token;
            }).ToList();
            return seat;
        }

        /// <summary>The result dialog, hidden, with its win, loss and pass-and-play panels and four rank texts.</summary>
        static void ResultDialog()
        {
            // The dialog object is active, but every panel it uses is hidden.
            var dialog = Add<UIResultDialog>("UIResultDialog");
            dialog.panel = Panel("ResultPanel");
            dialog.winPanel = Panel("WinPanel");
            dialog.losePanel = Panel("LosePanel");
            dialog.passAndPlayPanel = Panel("PassAndPlayPanel");
            // The three outcome panels are moved under ResultPanel, so each stays hidden until
            // both it and ResultPanel are active.
            foreach (var panel in new[] { dialog.winPanel, dialog.losePanel, dialog.passAndPlayPanel })
                panel.transform.SetParent(dialog.panel.transform);
            dialog.winAmountText = Child<TextMeshProUGUI>(dialog.winPanel, "WinAmount");
            // Rank1 to Rank4 are list indexes 0 to 3 and live inside the pass-and-play panel.
            dialog.rankTexts = Enumerable.Range(1, 4).Select(i => Child<TextMeshProUGUI>(dialog.passAndPlayPanel, "Rank" + i)).ToList();
        }
    }
}
