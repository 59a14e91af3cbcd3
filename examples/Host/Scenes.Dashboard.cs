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
            Add<UIPlayWithFriends>("UIPlayWithFriends");
            Add<UIPlayWithRobot>("UIPlayWithRobot");
            Add<UIPassAndPlay>("UIPassAndPlay").playerNamesText =
                Enumerable.Range(1, 4).Select(i => Add<TMP_InputField>("PlayerName" + i)).ToList();
            var rummy = Add<RummyUIPlayWithFriends>("RummyUIPlayWithFriends");
            rummy.dropDownofAmount = Add<Dropdown>("RummyPoints");
            rummy.dropDownofAmount.options = new[] { "10", "50", "100" }.Select(p => new Dropdown.OptionData(p)).ToList();
            rummy.JoinOwnRoomUI = Add<JoinOwnRoomDialog>("RummyOwnRoom", false).gameObject;
        }
    }
}
