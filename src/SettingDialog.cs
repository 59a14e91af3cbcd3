/*
 * Settings dialog for music, sound effects, language and logout. Music and sound flags are kept in
 * PlayerPrefs as 1 or 0, and absent keys count as on. Each button label names the action a click
 * will do.
 */
using Common.Language;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingDialog : MonoBehaviour
{
    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    private const string PrefIsMusicOn = "pref::is::music::on";

    public TextMeshProUGUI
        soundEffectsText;

    public TextMeshProUGUI musicText;

    public TMP_Dropdown languageSelectionDropdown;

    private static bool IsMusicOn
    {
        // A missing key returns the default 1, so a fresh install has music on.
        get { return PlayerPrefs.GetInt(PrefIsMusicOn, 1) == 1; }
    }

    private static bool IsSoundEffectOn
    {
        get { return PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1; }
    }

    public void Start()
    {
        // While music is on the label reads "Music Off", because a click turns it off.
        musicText.SetText(IsMusicOn ? "Music Off" : "Music On");
        soundEffectsText.SetText(IsSoundEffectOn ? "Sound Effects Off" : "Sound Effects On");

        languageSelectionDropdown.value = (int)LanguageManager.GetLanguage();
    }

    public void OnLogoutClick()
    {
        Singleton<AuthManager>.Instance.SignOut();
        Contexts.sharedInstance.network.connection.value.Disconnect();
        SceneManager.LoadScene("Login");
    }

    public void OnMusicClick()
    {
        // The flag is flipped first, so the label and pause call below read the new value.
        PlayerPrefs.SetInt(PrefIsMusicOn, IsMusicOn ? 0 : 1);
        musicText.SetText(IsMusicOn ? "Music Off" : "Music On");
        // Pauses music when the stored flag is now 0 and resumes it when it is 1.
        AudioService.Singleton.PauseMusic(PlayerPrefs.GetInt(PrefIsMusicOn) == 0);
    }

    public void OnSoundEffectClick()
    {
        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, IsSoundEffectOn ? 0 : 1);
        soundEffectsText.SetText(IsSoundEffectOn ? "Sound Effects Off" : "Sound Effects On");
    }

    public void OnLanguageValueChanged(int value)
    {
        // The dropdown index is cast straight to the language enum, so option order must match the
        // enum.
        LanguageManager.SetLanguage((Language)value);
    }
}
