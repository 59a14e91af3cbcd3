/*
 * Shows the app version with a "v" prefix, so "1.2.0" shows as "v1.2.0".
 */
using TMPro;
using UnityEngine;

public class VersionTextBinder : MonoBehaviour
{
    private void Start()
    {
        TextMeshProUGUI versionText = GetComponent<TextMeshProUGUI>();
        versionText.text = string.Format("v{0}", Application.version);
    }
}
