/*
 * The Rummy scene and the Rummy tutorial.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RummyScene()
        {
            Add<Rummy.RummyController>("RummyController");
            Dialogs();
        }

        static void RummyTutorial()
        {
            Add<RummyTutorialController>("RummyTutorialController");
            Dialogs();
        }
    }
}
