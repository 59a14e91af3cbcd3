/*
 * Shows a message panel or hides it. Every Awake overwrites Instance, so the last one loaded is
 * used.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public static Loading Instance;
    public GameObject panel;
    public TextMeshProUGUI messageText;

    private void Awake()
    {
        Instance = this;
    }

    public void Show(string message)
    {
        panel.SetActive(true);
        messageText.text = message;
    }

    public void Hide()
    {
        panel.SetActive(false);
    }
}
