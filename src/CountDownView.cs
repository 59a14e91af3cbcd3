/*
 * The pre-game countdown banner of the Ludo and Rummy tables: the countdown systems show it with
 * the seconds left and hide it when the countdown is over.
 */
using TMPro;
using UnityEngine;

public class CountDownView : MonoBehaviour
{
    public GameObject panel;
    public TextMeshProUGUI countDownText;

    public void Show()
    {
        panel.SetActive(true);
    }

    public void Hide()
    {
        panel.SetActive(false);
    }

    public void SetText(string text)
    {
        countDownText.SetText(text);
    }
}
