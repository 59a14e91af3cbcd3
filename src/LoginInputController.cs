/*
 * Handles input on the login screen. Each sign-in button shows a loading message and starts the
 * matching AuthManager login. Google login also requires both disclaimer toggles, and guest login
 * requires a non-blank name. Escape quits the game, and the status text shows a no-internet
 * message while the connectivity checker reports a lost connection.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LoginInputController : MonoBehaviour
{
    public TextMeshProUGUI statusText;
    public TMP_InputField guestNameInputField;
    public GameObject appleLoginButton;
    public Toggle toggle1;
    public Toggle toggle2;

    void Awake()
    {
        // The Apple button is visible only where AppleAuthManager reports that the platform is
        // supported.
        appleLoginButton.SetActive(AppleAuth.AppleAuthManager.IsCurrentPlatformSupported);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGame();
        }
    }

    public void OnLoginWithAppleClick()
    {
        Loading.Instance.Show("Signing with apple...");
        AuthManager.Instance.LoginWithApple();
    }

    public void OnLoginWithFacebookClick()
    {
        Loading.Instance.Show("Signing with facebook...");
        AuthManager.Instance.LoginWithFacebook();
    }

    public void OnLoginWithGoogleClick()
    {
        // Both disclaimer toggles must be on; otherwise an alert appears and no loading overlay is
        // shown.
        if (!toggle1.isOn || !toggle2.isOn)
        {
            AlertDialog.Instance.Show("Alert", "Please Select Disclaimer", () => { });
            return;
        }
        Loading.Instance.Show("Signing with google...");
        AuthManager.Instance.LoginWithGoogle();
    }

    public void OnLoginWithAnonymousClick()
    {
        if (string.IsNullOrWhiteSpace(guestNameInputField.text))
        {
            Toast.Instance.ShowError("Enter valid guest name");
            return;
        }
        Loading.Instance.Show("Signing with guest...");
        // The name is sent untrimmed, exactly as typed; the check above only rejects empty or
        // all-whitespace text.
        AuthManager.Instance.LoginWithGuest(guestNameInputField.text);
    }

    public void ExitGame()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
        Application.Quit();
    }

	private void OnEnable()
	{
		InternetConnectivityChecker.ConnectivityChangeEvent += OnConnectivityChange;
	}

	private void OnDisable()
	{
		InternetConnectivityChecker.ConnectivityChangeEvent -= OnConnectivityChange;
	}

	private void OnConnectivityChange(object sender, ConnectivityEventArgs e)
	{
		string errMsg = "";
		if(!e.IsConnected)
            errMsg = "No internet connection!!";
		// A connected state leaves the status empty; a disconnected state shows the message
		// followed by a newline.
		if (!string.IsNullOrEmpty(errMsg))
			errMsg += "\n";
        statusText.SetText(errMsg);
	}
}
