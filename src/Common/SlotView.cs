/*
 * One seat of a card table. The button takes the seat; number is the seat's own number and
 * actualNumber the place it shows at after the table is turned. Hide takes the seat button away
 * while a player sits there, Show brings it back when the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeenPatti
{
    public class SlotView : MonoBehaviour
    {
        public Button button;
        public int number;
        public int actualNumber;

        public void Show()
        {
            button.gameObject.SetActive(true);
        }

        public void Hide()
        {
            button.gameObject.SetActive(false);
        }
    }
}
