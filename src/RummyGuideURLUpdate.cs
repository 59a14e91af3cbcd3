using UnityEngine;
using UnityEngine.UI;

public class RummyGuideURLUpdate : MonoBehaviour
{
    OpenBrowser _openBrowser;
    private void Start()
    {
        _openBrowser = GetComponent<OpenBrowser>();
        updateData();
    }

    private void updateData()
    {
        string value = GameDefaults.game_settings.rummy_guide_link ?? "";
        _openBrowser.url = value;
    }
}
