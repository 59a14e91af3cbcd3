/*
 * Shows GameDefaults.TOLLFREENO in a UI Text, and rewrites it whenever the number is updated while
 * the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TollFreeTextBinder : MonoBehaviour
{
    private Text _tollFreeNumberText;

    private void Start()
    {
        _tollFreeNumberText = GetComponent<Text>();
        SetValue();
    }

    private void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable keeps disabled objects from receiving
        // updates.
        GameDefaults.TollFreeNumberUpdate += SetValue;
    }

    private void OnDisable()
    {
        GameDefaults.TollFreeNumberUpdate -= SetValue;
    }

    private void SetValue()
    {
        _tollFreeNumberText.text = GameDefaults.TOLLFREENO;
    }
}
