/*
 * The Ludo scene: online, private, robot and pass-and-play games all start here from GameData.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void LudoScene()
        {
            var controller = Add<Ludo.LudoController>("LudoController");
            controller.slots = Enumerable.Range(0, 4).Select(i => Add<LudoPlayerViewHolder>("Seat" + i)).ToList();
            controller.refs.sounds = Resources.Load<Sounds>("Sounds");
            Dialogs();
        }
    }
}
