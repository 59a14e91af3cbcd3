/*
 * Replaces the text of the referenced TextMeshPro label.
 */
using UnityEngine;
using TMPro;

public class TextSetter : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void SetText(string newText)
    {
        text.text = newText;
    }
}
