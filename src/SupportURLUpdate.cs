/*
 * Keeps the sibling OpenBrowser's URL pointing to a WhatsApp chat with the support number. The URL
 * is rebuilt at Start and each time GameDefaults raises WhatsAppNumberUpdate while this component
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SupportURLUpdate : MonoBehaviour
{
    OpenBrowser _openBrowser;
    private void Start()
    {
        _openBrowser = GetComponent<OpenBrowser>();
        updateData();
    }

    private void OnEnable()
    {
        GameDefaults.WhatsAppNumberUpdate += updateData;
    }
    private void OnDisable()
    {
        GameDefaults.WhatsAppNumberUpdate -= updateData;
    }

    private void updateData()
    {
        _openBrowser.url = "https://api.whatsapp.com/send?phone=" + GameDefaults.WHATSUPNO + "&text=I%20want%20to%20know%20about%20your%20services&source=&data=%23";
    }
}
