/*
 * Writes GameDefaults.WHATSUPNO into a UI Text, on Start and on each later enable, but only once
 * the profile is initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContectUsNumberBinder : MonoBehaviour
{
    private Text _numberText;

    private void Start()
    {
        _numberText = GetComponent<Text>();
        SetValue();
    }

    private void OnEnable()
    {
        if (_numberText != null)
            SetValue();
    }

    private void SetValue()
    {
        if (!ProfileData.Initialized) return;
        _numberText.text = GameDefaults.WHATSUPNO;
    }
}
