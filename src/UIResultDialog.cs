/*
 * The Ludo result dialog: the local player's win with the amount won, a loss, the result of a game
 * against robots, or the finishing order of a pass-and-play game. Every Awake overwrites Instance,
 * so the last one loaded is used.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class UIResultDialog : MonoBehaviour
{
    public static UIResultDialog Instance;

    public GameObject panel;
    public GameObject winPanel;
    public GameObject losePanel;
    public GameObject passAndPlayPanel;
    public TextMeshProUGUI winAmountText;
    public List<TextMeshProUGUI> rankTexts;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowWin(int amount)
    {
        Show(winPanel);
        winAmountText.SetText($"₹{amount:N0}");
        AudioService.Singleton.Play(SoundType.Success);
    }

    public void ShowLose()
    {
        Show(losePanel);
        AudioService.Singleton.Play(SoundType.GameOver);
    }

    public void ShowRobotResult(bool isRobot)
    {
        if (isRobot)
        {
            ShowLose();
            return;
        }

        Show(winPanel);
        winAmountText.SetText("");
        AudioService.Singleton.Play(SoundType.Success);
    }

    public void ShowPassAndPlay(List<string> winRanks)
    {
        Show(passAndPlayPanel);
        for (var i = 0; i < rankTexts.Count; i++)
        {
            rankTexts[i].gameObject.SetActive(i < winRanks.Count);
            if (i < winRanks.Count)
            {
                rankTexts[i].SetText($"{i + 1}. {winRanks[i]}");
            }
        }

        AudioService.Singleton.Play(SoundType.Success);
    }

    private void Show(GameObject view)
    {
        panel.SetActive(true);
        winPanel.SetActive(view == winPanel);
        losePanel.SetActive(view == losePanel);
        passAndPlayPanel.SetActive(view == passAndPlayPanel);
    }
}
