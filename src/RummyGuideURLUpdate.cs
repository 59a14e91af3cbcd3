/*
 * Sets the sibling OpenBrowser's URL once at Start from the game settings' guide link, using an
 * empty string when that link is null.
 */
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
        _openBrowser.url = GameDefaults.game_settings.rummy_guide_link ?? "";
    }
}
