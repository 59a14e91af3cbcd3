using TMPro;
using UnityEngine;

public class HandIdTextBinder: MonoBehaviour, ILudoAnyHandIdListener, IRummyAnyHandIdListener
{
    [SerializeField] private string textFormat = "Room Code: {0}";

    private TextMeshProUGUI _amountText;

    public bool isLudo, isRummy;

    private void Start()
    {
        _amountText = GetComponent<TextMeshProUGUI>();

        if (isLudo) Contexts.sharedInstance.ludo.CreateEntity().AddLudoAnyHandIdListener(this);
        if (isRummy) Contexts.sharedInstance.rummy.CreateEntity().AddRummyAnyHandIdListener(this);
    }

    public void OnAnyHandId(LudoEntity entity, string value)
    {
        _amountText.text = string.Format(textFormat, value);
    }

    public void OnAnyHandId(RummyEntity entity, string value)
    {
        _amountText.text = string.Format(textFormat, value);
    }
}
