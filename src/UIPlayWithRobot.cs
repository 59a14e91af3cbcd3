/*
 * Sets up a robot match. Two toggles choose 2 or 4 players, and Play raises onPlayClick, records
 * the robot game in GameData and loads the Ludo scene.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UIPlayWithRobot : MonoBehaviour 
{
    private int _playerCount = 2;
    public UnityEvent onPlayClick;

    void OnEnable()
    {
        GameData.SelectedColor = Ludo.Data.Color.Blue;
        _playerCount = 2;
    }

    public void TwoPlayerToggle(bool isOn)
    {
        // Off events are ignored, so only the toggle being switched on sets the player count.
        if (!isOn)
            return;
        _playerCount = 2;
    }

    public void FourPlayerToggle(bool isOn)
    {
        if (!isOn)
            return;
        _playerCount = 4;
    }

    public void OnPlayButtonClick()
    {
        onPlayClick?.Invoke();
        GameData.PlayWithRobot(_playerCount);
        SceneManager.LoadScene("Ludo");
    }
}
