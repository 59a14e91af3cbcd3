/*
 * Collects the sign-up fields and checks that email and mobile are filled and the terms accepted.
 * It then posts a form with profile, device and push-token details to the firebase_signup
 * endpoint. On status 1 it gets a token from AuthManager and hands it to LoginConnectionService to
 * log in; on status 0 it shows the server's message. Cancelling signs out of AuthManager and hides
 * the screen.
 */
using UnityEngine;
using Proyecto26;
using System;
using UnityEngine.UI;
using Firebase.Auth;
using Sfs2X.Entities.Data;

public class SignUPController : MonoBehaviour
{
    public InputField inpsignname;
    public InputField inpsignusername;
    public InputField inpsignnemail;
    public InputField inpmobile;
    public InputField inprefcode;
    public Text txtsignupinfo;
    public Toggle tglSinupT_C;

    private void Start()
    {
        SetData();
    }

    /// <summary>
    /// Prefills email and mobile from the AuthManager account; the user can still edit them.
    /// </summary>
    private void SetData()
    {
        inpmobile.text = AuthManager.Instance.Mobile;
        inpsignnemail.text = AuthManager.Instance.Email;
    }

    public void Action_SignUp()
    {
        SignUpProcess();
    }

    private void SignUpProcess()
    {
        txtsignupinfo.text = "";
        // Only email and mobile are required; name, username and referral code may be sent empty.
        if (string.IsNullOrEmpty(inpsignnemail.text) || string.IsNullOrEmpty(inpmobile.text))
        {
            txtsignupinfo.text = "Please check the entered data";
            return;
        }
        if (!tglSinupT_C.isOn)
        {
            txtsignupinfo.text = "Please Select T&C";
            return;
        }
        Loading.Instance.Show("Creating your account..");
        WWWForm form = new WWWForm();
        form.AddField("email", inpsignnemail.text.Trim());
        form.AddField("mobile_no", inpmobile.text.Trim());
        form.AddField("name", inpsignname.text.Trim());
        form.AddField("app_version", 1);
        form.AddField("referral_code", inprefcode.text.Trim());
        form.AddField("username", inpsignusername.text.Trim());
        form.AddField("platform", Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android");
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        // A cached PUSHID is reused. Otherwise, on Android or iOS, the Firebase token is sent and
        // cached, and on other platforms a fixed placeholder is sent without caching.
        if (GameDefaults.PUSHID == null || GameDefaults.PUSHID == "")
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                form.AddField("fcm_token", InitializeFirebase.Instance.Token);
                GameDefaults.PUSHID = InitializeFirebase.Instance.Token;
            }
            else
            {
                form.AddField("fcm_token", "ABC");
            }
        }
        else
        {
            form.AddField("fcm_token", GameDefaults.PUSHID);
        }
        form.AddField("deviceName", SystemInfo.deviceName);
        form.AddField("deviceModel", SystemInfo.deviceModel);
        form.AddField("os", SystemInfo.operatingSystem);
        form.AddField("processorType", SystemInfo.processorType);
        form.AddField("systemMemorySize", SystemInfo.systemMemorySize);

        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "firebase_signup",
            EnableDebug = true,
            FormData = form
        })
        .Then(response =>
        {
            // On success the loading indicator stays visible through the token fetch, since login
            // continues in LoginConnectionService.
            switch (response.status)
            {
                case 0:
                    Loading.Instance.Hide();
                    AlertDialog.Instance.Show("Alert", response.message,() => { });
                    break;

                case 1:
                    AuthManager.Instance.TokenAsync(true, (string token) =>
                    {
                        // A blank or whitespace token stops the login with an error toast.
                        if (string.IsNullOrWhiteSpace(token))
                        {
                            Loading.Instance.Hide();
                            Toast.Instance.ShowError("Some thing went wrong!!");
                        }
                        else
                        {
                            LoginConnectionService.singleton.Login(token);
                        }
                    });
                    break;
            }
        })
        .Catch(err =>
        {
            Loading.Instance.Hide();
            Debug.LogError(err.Message);
        });
    }

    /// <summary>
    /// Signs out of AuthManager before hiding the screen.
    /// </summary>
    public void SignUpCancelClick()
    {
        AuthManager.Instance.SignOut();
        this.gameObject.SetActive(false);
    }
}
