/*
 * Shows the guide button only when the game settings' rummy_guide_status is 1, checked once at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class RummyGuideButtonSet : MonoBehaviour
{
    [SerializeField] private GameObject guideButton;
    private void Start()
    {
        updateData();
    }

    private void updateData()
    {
        guideButton.SetActive(GameDefaults.game_settings.rummy_guide_status == 1);
    }
}
