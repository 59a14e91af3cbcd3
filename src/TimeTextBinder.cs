using TMPro;
using UnityEngine;

public class TimeTextBinder : MonoBehaviour, ILudoAnyTimeListener
{
    [SerializeField] private string textFormat = "{0}";

    private TextMeshProUGUI _amountText;

    private void Start()
    {
        _amountText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.ludo.CreateEntity().AddLudoAnyTimeListener(this);
    }

    public void OnAnyTime(LudoEntity entity, int value)
    {
        if (value > 0)
        {
            var ts = System.TimeSpan.FromSeconds(value);
            _amountText.text = string.Format(textFormat, ts.ToString(@"mm\:ss"));
        }
        else
            _amountText.text = string.Format(textFormat, "00:00");
    }
}
