/*
 * Sets up local pass-and-play Ludo. Two players use one color pair, blue-green or red-yellow, and
 * four players use every name field. Only fields whose parent CanvasGroup is interactable count as
 * active. The play button checks that active names are filled, then passes the player count and
 * those names to GameData and loads the Ludo scene.
 */
using System.Collections.Generic;
using System.Linq;
using Ludo.Data;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Color = Ludo.Data.Color;

public class UIPassAndPlay : MonoBehaviour
{
    public List<TMP_InputField> playerNamesText;
    public GameObject colorToggle;
    public Toggle twoPlayerToggle;
    public Toggle blueGreenToggle;
    public UnityEvent onPlayClick;
    private int _playerCount = 2;

    private void Start()
    {
        // Starts in two-player mode, which also selects blue-green and activates the first two
        // fields.
        twoPlayerToggle.isOn = true;
        TwoPlayerToggle(true);
    }

    public void TwoPlayerToggle(bool isOn)
    {
        if (!isOn) return;
        _playerCount = 2;
        colorToggle.SetActive(true);
        blueGreenToggle.isOn = true;
        BlueGreenToggle(true);
    }

    public void FourPlayerToggle(bool isOn)
    {
        if (!isOn) return;
        // Four-player games always record blue as the selected color.
        GameData.SelectedColor = Color.Blue;
        _playerCount = 4;
        colorToggle.SetActive(false);
        for (var i = 0; i < playerNamesText.Count; i++)
        {
            var playerText = playerNamesText[i];
            playerText.text = $"Player{i + 1}";
            
            // All four fields become fully visible and editable.
            playerText.GetComponentInParent<CanvasGroup>().alpha = 1;
            playerText.GetComponentInParent<CanvasGroup>().interactable = true;
        }
    }

    public void BlueGreenToggle(bool isOn)
    {
        if (!isOn) return;
        
        GameData.SelectedColor = Color.Blue;

        for (var i = 0; i < playerNamesText.Count; i++)
        {
            var playerText = playerNamesText[i];
            // Two-player names repeat as Player1, Player2, Player1, Player2, so each active pair
            // reads Player1 and Player2.
            playerText.text = $"Player{i % 2 + 1}";
            
            // Blue-green keeps fields 0 and 1 active and dims the rest to 0.2 alpha.
            playerText.GetComponentInParent<CanvasGroup>().alpha = i < 2 ? 1 : 0.2f;
            playerText.GetComponentInParent<CanvasGroup>().interactable = i < 2;
        }
    }

    public void RedYellowToggle(bool isOn)
    {
        if (!isOn) return;
        GameData.SelectedColor = Color.Red;

        for (var i = 0; i < playerNamesText.Count; i++)
        {
            var playerText = playerNamesText[i];
            playerText.text = $"Player{i % 2 + 1}";
            
            // Red-yellow keeps fields 2 and 3 active and dims the first two.
            playerText.GetComponentInParent<CanvasGroup>().alpha = i >=2 ? 1 : 0.2f;
            playerText.GetComponentInParent<CanvasGroup>().interactable = i >= 2;
        }
    }

    public void OnPlayButtonClick()
    {
        // Only active fields must have a non-blank name; dimmed fields are ignored.
        if (playerNamesText.Any(x => x.GetComponentInParent<CanvasGroup>().interactable && string.IsNullOrWhiteSpace(x.text)))
        {
            Toast.Instance.ShowError("Enter valid player name..");
            return;
        }
        
        onPlayClick?.Invoke();
        // Names are passed in field order, keeping only the active fields.
        GameData.PassAndPlay(_playerCount,
            playerNamesText.FindAll(x => x.GetComponentInParent<CanvasGroup>().interactable).Select(x => x.text).ToList());
        SceneManager.LoadScene("Ludo");
    }
}
