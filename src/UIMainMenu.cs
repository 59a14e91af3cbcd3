/*
 * Opens the platform share sheet with the share text set in the assigned game constants.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMainMenu : MonoBehaviour
{
    public GameConstants gameConstants;
    public void OnShareButtonClick()
    {
        var nativeShare = new NativeShare();
        nativeShare.SetText(gameConstants.AppShareText);
        nativeShare.Share();
    }
}
