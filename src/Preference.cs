/*
 * Backs the settings panel: sound and music switches stored in PlayerPrefs, buttons that open
 * store, web and mail links, and two share buttons that report a completed share to the server.
 * Each switch is a pair of images, and the image matching the current state gets the grayscale
 * material while the other keeps its normal colors.
 */
using Facebook.Unity;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

public class Preference : MonoBehaviour
{
    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    private const string PrefIsMusicOn = "pref::is::music::on";
    public GameConstants gameConstants;
    public Material grayScaleMaterial;
    
    public Image gameSoundOnImage;
    public Image gameSoundOffImage;

    public Image gameMusicOnImage;
    public Image gameMusicOffImage;

    /// <summary>
    /// A missing key counts as on, so both settings start enabled on a fresh install.
    /// </summary>
    static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsMusicOn, 1) == 1;
    static bool IsSoundEffectOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;

    private void OnEnable()
    {
        if (IsSoundEffectOn)
        {
            gameSoundOffImage.material = null;
            gameSoundOnImage.material = grayScaleMaterial;
        }
        else
        {
            gameSoundOffImage.material = grayScaleMaterial;
            gameSoundOnImage.material = null;
        }

        if (IsMusicOn)
        {
            gameMusicOffImage.material = null;
            gameMusicOnImage.material = grayScaleMaterial;
        }
        else
        {
            gameMusicOffImage.material = grayScaleMaterial;
            gameMusicOnImage.material = null;
        }
    }
    public void OnGameSoundOnButtonClick()
    {
        // Each switch handler returns early when the state is already the requested one, so repeat
        // taps leave prefs and images untouched.
        if (IsSoundEffectOn) return;

        // The sound effect switches only store the pref and update images, and unlike the music
        // switches they make no AudioService call.
        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, 1);
        gameSoundOffImage.material = null;
        gameSoundOnImage.material = grayScaleMaterial;
    }

    public void OnGameSoundOffButtonClick()
    {
        if (!IsSoundEffectOn)
            return;

        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, 0);
        gameSoundOffImage.material = grayScaleMaterial;
        gameSoundOnImage.material = null;
    }

    public void OnGameMusicOnButtonClick()
    {
        if (IsMusicOn)
            return;

        PlayerPrefs.SetInt(PrefIsMusicOn, 1);
        // Reads back the value just written, so 1 gives PauseMusic(false) here and 0 in the off
        // handler gives PauseMusic(true).
        AudioService.Singleton.PauseMusic(PlayerPrefs.GetInt(PrefIsMusicOn, 0) == 0);
        gameMusicOffImage.material = null;
        gameMusicOnImage.material = grayScaleMaterial;
    }

    public void OnGameMusicOffButtonClick()
    {
        if (!IsMusicOn)
            return;

        PlayerPrefs.SetInt(PrefIsMusicOn, 0);
        AudioService.Singleton.PauseMusic(PlayerPrefs.GetInt(PrefIsMusicOn, 0) == 0);
        gameMusicOffImage.material = grayScaleMaterial;
        gameMusicOnImage.material = null;
    }
    
    public void OnMoreGameButtonClick()
    {
        
    }
    
    public void OnRateUsButtonClick()
    {
        // The three link buttons read from the GameConstants singleton asset, not from the
        // gameConstants field used by sharing.
        Application.OpenURL(SingletonScriptableObject<GameConstants>.Instance.StoreUrl);
    }

    public void OnKidsModeButtonClick()
    {
    }

    public void OnSupportButtonClick()
    {
        Application.OpenURL(SingletonScriptableObject<GameConstants>.Instance.MailTo);
    }

    public void OnWebButtonClick()
    {
        Application.OpenURL(SingletonScriptableObject<GameConstants>.Instance.WebUrl);
    }

    public void OnAboutGameButtonClick()
    {
    }

    public void OnHowToPlayButtonClick()
    {
    }

    public void OnFacebookShareButtonClick()
    {
        FB.ShareLink(
            contentTitle: Application.productName,
            contentDescription:gameConstants.AppShareText, 
            callback: result =>
            {
                // Only a share that was not cancelled is reported, tagged "facebook".
                if (result.Cancelled)
                    return;
                var sfsObject = new SFSObject();
                sfsObject.PutUtfString("type", "facebook");
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.AppShare, sfsObject, "The Lobby");
            });
    }

    public void OnWhatsappShareButtonClick()
    {
        // Checks for the WhatsApp package first, so a missing app shows an error toast instead of
        // opening the share sheet.
        if (NativeShare.TargetExists("com.whatsapp"))
        {
            new NativeShare()
                .AddTarget("com.whatsapp")
                .SetTitle(Application.productName)
                .SetText(gameConstants.AppShareText)
                .SetCallback((result, shareTarget) =>
                {
                    // Only a result of Shared is reported, and other outcomes send nothing.
                    if (result != NativeShare.ShareResult.Shared) return;
                    var sfsObject = new SFSObject();
                    sfsObject.PutUtfString("type", "whatsapp");
                    NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.AppShare, sfsObject, "The Lobby");
                })
                .Share();
        }
        else
            Toast.Instance.ShowError("WhatsApp not installed!");
    }
}
