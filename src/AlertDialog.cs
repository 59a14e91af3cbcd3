/*
 * Shows a title and message on a panel and keeps one callback, which OkButton runs; nothing here
 * hides the panel, so callers must do it.
 */
using System;
using TMPro;
using UnityEngine;

public class AlertDialog : MonoBehaviour
{
    public static AlertDialog Instance;
    private Action _action;
    public TextMeshProUGUI txtTitle, txtMessage;
    public GameObject panel;

    private void Awake()
    {
        Instance = this;
    }

    public void Show(string title, string message, Action action)
    {
        panel.SetActive(true);
        txtTitle.text = title;
        txtMessage.text = message;
        _action = action;
    }

    public void OkButton()
    {
        _action?.Invoke();
    }
}
