/*
 * Shows a Ludo countdown given in seconds as minutes and seconds, updated whenever any Ludo
 * entity's Time value changes.
 */
using TMPro;
using UnityEngine;

public class TimeTextBinder : MonoBehaviour, ILudoAnyTimeListener
{
    [SerializeField] private string textFormat = "{0}";

    private TextMeshProUGUI _timeText;

    private void Start()
    {
        _timeText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.ludo.CreateEntity().AddLudoAnyTimeListener(this);
    }

    public void OnAnyTime(LudoEntity entity, int value)
    {
        if (value > 0)
        {
            // 125 seconds shows as "02:05"; zero or a negative value shows "00:00" through the
            // else branch.
            var ts = System.TimeSpan.FromSeconds(value);
            _timeText.text = string.Format(textFormat, ts.ToString(@"mm\:ss"));
        }
        else
            _timeText.text = string.Format(textFormat, "00:00");
    }
}
