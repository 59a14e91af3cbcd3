/*
 * Shows the current hand id in a text label for Ludo, Rummy or both. The two inspector flags pick
 * which context gets a listener.
 */
using TMPro;
using UnityEngine;

public class HandIdTextBinder: MonoBehaviour, ILudoAnyHandIdListener, IRummyAnyHandIdListener
{
    [SerializeField] private string textFormat = "Room Code: {0}";

    private TextMeshProUGUI _handIdText;

    public bool isLudo, isRummy;

    private void Start()
    {
        _handIdText = GetComponent<TextMeshProUGUI>();

        if (isLudo) Contexts.sharedInstance.ludo.CreateEntity().AddLudoAnyHandIdListener(this);
        if (isRummy) Contexts.sharedInstance.rummy.CreateEntity().AddRummyAnyHandIdListener(this);
    }

    public void OnAnyHandId(LudoEntity entity, string value)
    {
        // With the default format, a value of "AB12" displays as "Room Code: AB12".
        _handIdText.text = string.Format(textFormat, value);
    }

    public void OnAnyHandId(RummyEntity entity, string value)
    {
        _handIdText.text = string.Format(textFormat, value);
    }
}
