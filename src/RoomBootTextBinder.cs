/*
 * Shows the Ludo room fee in a label whenever any Ludo entity's RoomBoot value changes.
 */
using TMPro;
using UnityEngine;

public class RoomBootTextBinder : MonoBehaviour, ILudoAnyRoomBootListener
{
    [SerializeField] private string textFormat = "Room Fee: ₹{0:N00}";

    private TextMeshProUGUI _amountText;

    private void Start()
    {
        _amountText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.ludo.CreateEntity().AddLudoAnyRoomBootListener(this);
    }

    public void OnAnyRoomBoot(LudoEntity entity, int value)
    {
        // N00 means no decimals, so 1500 becomes "Room Fee: ₹1,500", with separators from the
        // current culture.
        _amountText.text = string.Format(textFormat, value);
    }
}
