/*
 * Writes GameDefaults.CONTACTEMAIL into a UI Text, on Start and on each later enable, but only
 * once the profile is initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmailTextBinder : MonoBehaviour
{
    private Text _emailText;

    private void Start()
    {
        _emailText = GetComponent<Text>();
        SetValue();
    }

    private void OnEnable()
    {
        if (_emailText != null)
            SetValue();
    }

    private void SetValue()
    {
        if (!ProfileData.Initialized) return;
        _emailText.text = GameDefaults.CONTACTEMAIL;
    }
}
