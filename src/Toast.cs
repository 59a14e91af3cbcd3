/*
 * Shows one error or success message at a time through a static instance and hides it after three
 * seconds.
 */
using TMPro;
using UnityEngine;

public class Toast : MonoBehaviour
{
    public static Toast Instance;

    public GameObject panel;
    public TextMeshProUGUI messageText;


    public Color errorColor, successColor;

    private void Awake()
    {
        // The most recently awoken Toast becomes Instance.
        Instance = this;
    }

    public void ShowError(string message)
    {
        Debug.LogError("Toast : ShowError :::: " + message);
        panel.SetActive(true);
        messageText.color = errorColor;
        messageText.text = message;
        // CancelInvoke drops the pending Hide, so a new message gets its full three seconds:
        // messages at 0s and 2s hide at 5s.
        CancelInvoke();
        Invoke(nameof(Hide), 3f);
    }

    public void ShowSuccess(string message)
    {
        Debug.LogError("Toast : ShowSuccess ::::");
        panel.SetActive(true);
        messageText.color = successColor;
        messageText.text = message;
        CancelInvoke();
        Invoke(nameof(Hide), 3f);
    }

    void Hide()
    {
        panel.SetActive(false);
    }
}
