/*
 * Builds a choice dialog with one cloned button per label, and each button reports its label to a
 * single stored callback. Show clears earlier buttons first, and disabling the object also
 * destroys them.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AlertWithTwoButton : MonoBehaviour
{
    public static AlertWithTwoButton Instance;
    private Action<string> _action;
    public TextMeshProUGUI txtTitle, txtMessage;
    public GameObject panel, Button, ButtonContainer;
    public List<GameObject> _lstOfButton;

    private void Awake()
    {
        Instance = this;
        
    }

    private  void OnDisable()
    {
       
            // Destroys every generated button and empties the list, so the next Show starts with
            // none.
            foreach (var button in _lstOfButton) DestroyImmediate(button);
            _lstOfButton.Clear();
    }

    public void Show(string title, string message,string[] buttonTxt, Action<string> action)
    {
        OnDisable();
        Debug.LogError("Show :::::::::::::::::");
        GameObject ins = null;
        for (var i = 0; i < buttonTxt.Length; i++)
        {
            // This is a copy made on each pass, so each listener reports its own label rather than
            // the last one.
            var txt = buttonTxt[i];
            ins = Instantiate(Button, ButtonContainer.transform);
            ins.SetActive(true);
            ins.transform.position = new Vector3(0, 0, 0);
            ins.transform.rotation = Quaternion.Euler(0, 0, 0);
            ins.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = txt;
            ins.GetComponent<Button>().onClick.AddListener(() => { ButtonClick(txt); });
            _lstOfButton.Add(ins);
        }

        panel.SetActive(true);
        txtTitle.text = title;
        txtMessage.text = message;
        _action = action;
    }

    private void ButtonClick(string txt)
    {
        Debug.LogError("Button Click : " + txt);
        // The panel is hidden before the callback runs, so a callback may call Show again and
        // leave the panel open.
        panel.SetActive(false);
        _action?.Invoke(txt);
    }
}
