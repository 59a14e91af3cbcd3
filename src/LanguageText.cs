/*
 * In Start, sets its TextMeshPro text once from the language lookup, using key and defaultValue.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour
{

    TextMeshProUGUI _text;
    public string key;
    public string defaultValue;
    void Start()
    {
        _text = GetComponent<TextMeshProUGUI>();
        _text.SetText(Common.Language.LanguageManager.GetString(key, defaultValue));
    }
}
