/*
 * The Dashboard scene.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void Dashboard()
        {
            Add<DashboardController>("DashboardController").sounds = Resources.Load<Sounds>("Sounds");
            PlayScreens();
            Dialogs();
        }

        /// <summary>The screens that start a game: Ludo online, with friends, with robots, pass and play, and Rummy.</summary>
        static void PlayScreens()
        {
            Add<UIPlayOnline>("UIPlayOnline");
            var entryAmount = Add<Dropdown>("EntryAmount");
            entryAmount.options.Add(new Dropdown.OptionData("10"));
            Add<UIPlayWithFriends>("UIPlayWithFriends").dropDownofAmount = entryAmount;
            Add<JoinOwnRoomDialog>("JoinOwnRoomDialog");
            Add<UIPlayWithRobot>("UIPlayWithRobot");
            Add<UIPassAndPlay>("UIPassAndPlay").playerNamesText =
                Enumerable.Range(1, 4).Select(i => Add<CanvasGroup>("PlayerName" + i).gameObject.AddComponent<TMP_InputField>()).ToList();
            Add<RummyUIPlayWithFriends>("RummyUIPlayWithFriends");
        }
    }
}
