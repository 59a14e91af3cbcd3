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
            var controller = Add<Rummy.RummyController>("RummyController");
            controller.cardSpawnPosition = Add<Transform>("CardSpawnPosition");
            controller.configs = Resources.Load<Rummy.RummyConfigs>("RummyConfigs");
            CardFace(controller.configs.card);
            if (!controller.configs.playerViewPrefab.GetComponent<CanvasGroup>())
                controller.configs.playerViewPrefab.gameObject.AddComponent<CanvasGroup>();
            controller.cards = Resources.Load<Cards>("Cards");
            controller.refs.sounds = Resources.Load<Sounds>("Sounds");
            controller.refs.countDownView = Add<CountDownView>("CountDown");
            controller.refs.countDownView.panel = Panel("CountDownPanel");
            controller.refs.countDownView.countDownText = Child<TextMeshProUGUI>(controller.refs.countDownView.panel, "Text");
            var seats = Add<Rummy.SlotsManager>("Seats");
            seats.slots = Enumerable.Range(0, 6).Select(i => Child<TeenPatti.SlotView>(seats.gameObject, "Seat" + i)).ToList();
            seats.slots.ForEach(seat => seat.transform.position = new Vector3(seat.number = seats.slots.IndexOf(seat), 0, 0));
            seats.staticPosition = true;
            Child<Rummy.CardsSorter>(new GameObject("Hand"), "Groups");
            Add<Rummy.DistributeCardManager>("DistributeCardManager");
            Add<Rummy.CardActionsManager>("CardActions");
            Add<Rummy.ResultManager>("Result");
            Add<Rummy.InputManager>("InputManager");
            Add<Rummy.UI.SitOutHandler>("SitOut");
            Dialogs();
        }

        /// <summary>A card prefab shows its face on its own Image and takes taps on its own Button.</summary>
        static void CardFace(Component card)
        {
            if (card.GetComponent<Button>()) return;
            card.gameObject.AddComponent<Image>();
            card.gameObject.AddComponent<Button>();
        }

        static void RummyTutorial()
        {
            Add<RummyTutorialController>("RummyTutorialController");
            Dialogs();
        }
    }
}
