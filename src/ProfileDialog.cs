/*
 * Sets up the profile dialog on each enable from the current auth providers, and logs the user out
 * on request. The title text depends only on whether Facebook is already linked.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProfileDialog : MonoBehaviour
{
    public TextMeshProUGUI dialogTitleText;

    public GameObject facebookLoginButton;

    public GameObject appleLoginButton;

    private void OnEnable()
    {
        // The Apple button shows only on platforms that support Apple sign-in and only when Apple
        // is not yet linked.
        appleLoginButton.SetActive(AppleAuth.AppleAuthManager.IsCurrentPlatformSupported && !Singleton<AuthManager>.Instance.HasAppleProvider);
        facebookLoginButton.SetActive(!Singleton<AuthManager>.Instance.HasFacebookProvider);
        dialogTitleText.SetText(!Singleton<AuthManager>.Instance.HasFacebookProvider
            ? "Login by Facebook & invite your friends to play!"
            : "Logout to switch other account!");
    }

    [ContextMenu("Logout")]
    public void OnLogoutClick()
    {
        // Signs out, drops the network connection, then loads the Login scene.
        Singleton<AuthManager>.Instance.SignOut();
        Contexts.sharedInstance.network.connection.value.Disconnect();
        SceneManager.LoadScene("Login");
    }
}
