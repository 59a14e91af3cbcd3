/*
 * Runs the lobby dashboard: forwards Escape presses and profile clicks to inspector-wired events,
 * plays click sounds, quits or loads the Ludo scene, and passes account linking to AuthManager. On
 * enable and on regaining focus it sends a profile-reload sync message.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
public class DashboardUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds the most recently awakened dashboard.
    /// </summary>
    public static DashboardUI  Instance;
    public GameObject noInternetPanel;
    public GameObject coinsTarget;
    public UnityEvent onEscapeClick;
    public UnityEvent onProfileClick;


    
    void Awake() {
        Instance = this;
    }
    
    public void PlayButtonClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onEscapeClick?.Invoke();
        }
    }
    
    public void OnExitYesClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
        Application.Quit();
    }

    public void StartLudo()
    {
        SceneManager.LoadScene("Ludo");
    }

    public void ProfileClick()
    {
        onProfileClick?.Invoke();
    }

    void OnApplicationFocus(bool hasFocus) {
        if (hasFocus) {
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload,null,"The Lobby");
        }
    }

    void OnEnable() {
        // Reuses the focus handler so enabling the dashboard also requests a profile reload.
        OnApplicationFocus(true);
    }

    public void LinkFacebookClick() {
        AuthManager.Instance.LinkFacebook();
    }
    
    public void LinkAppleClick() {
        AuthManager.Instance.LinkWithApple();
    }
}
