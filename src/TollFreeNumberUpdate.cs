/*
 * Keeps the sibling OpenBrowser's URL as a tel link to the toll-free number. It is rebuilt at
 * Start and on each TollFreeNumberUpdate while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TollFreeNumberUpdate : MonoBehaviour
{
    OpenBrowser _openBrowser;
    private void Start()
    {
        _openBrowser = GetComponent<OpenBrowser>();
        updateData();
    }

    private void OnEnable()
    {
        GameDefaults.TollFreeNumberUpdate += updateData;
    }
    private void OnDisable()
    {
        GameDefaults.TollFreeNumberUpdate -= updateData;
    }

    private void updateData()
    {
        _openBrowser.url = "tel://" + GameDefaults.TOLLFREENO;
    }
}
