using Proyecto26;
using RSG;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VersionData
{
    public string undermaintenance;
    public int value;
    public int version_code_android;
    public int version_code_ios;
    public string note;
    public string apk_link;
    public string email;
    public string number;
    public string android_link;
    public string apple_link;
    public string apk_fsl_link;
    public string apple_fsl_link;
    public bool fsl_game_update;
    public gameSettings game_settings;
    public configData bot_config;
    public string toll_free_number;
}

[System.Serializable]
public class gameSettings
{
    public int ludo_status;
    public string ludo_message;
    public int rummy_status;
    public string rummy_message;
    public int poker_status;
    public string poker_message;
    public int rummy_guide_status;
    public string rummy_guide_link;
}

[System.Serializable]
public class configData
{
    public int admin_room_fee;
}
public class LoginManager : MonoBehaviour
{
    public GameObject SignUP;
    public GameObject VersionUI;
    public GameObject VersionFSLUI;
    public GameObject UnderMaintanceUI;

    public Text txtUnderMaintMesssage;

    public GameObject LoginUI;

    public Toggle toggle1;
    public Toggle toggle2;
    void OnEnable()
    {
        AuthManager.OnAuthStateChangedEvent += StateChanged;
    }

    void OnDisable()
    {
        AuthManager.OnAuthStateChangedEvent -= StateChanged;
    }

    bool _authenticating;

    //button click to sent to phone login
    public void onloginWithPhoneClick()
    {
        if (toggle1.isOn && toggle2.isOn)
        {
            LoginUI.SetActive(true);
        }
        else
        {
            AlertDialog.Instance.Show("Alert", "Please Select Disclaimer", () =>
            {
               
            });
        }
    }
    
   

    void StateChanged()
    {
        if (_authenticating)
            return;
        if (Singleton<AuthManager>.Instance.CurrentUser == null)
            return;

        _authenticating = true;
        Loading.Instance.Show("Connecting with server..");

        Singleton<AuthManager>.Instance.TokenAsync(true, (token) =>
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                _authenticating = false;
                Toast.Instance.ShowError("Some thing went wrong!");
                Loading.Instance.Hide();
                return;
            }

            Debug.LogError("FirebaseToken: received");


            var config = Contexts.sharedInstance.network.connectionConfigs.value;
            GameDefaults.FireBaseToken = token;
            Debug.LogError("FirebaseToken: API call... " + config.apiUrl + " ");
            RestClient.Get<BaseResponse<VersionData>>(config.apiUrl + "app_version")
                .Then(response =>
                {
                    if (response.status == 0)
                        throw new RequestException(response.message);
                    Singleton<GameVersionController>.Instance.SetData(response.data);
                    if ((Application.platform == RuntimePlatform.IPhonePlayer ? response.data.version_code_ios : response.data.version_code_android) > 1)
                    {
                        VersionUI.SetActive(true);
                        throw new RequestException("Update available");
                    }
                    if (response.data.undermaintenance == "Y")
                    {
                        UnderMaintanceUI.SetActive(true);
                        if (response.data.note != "" && txtUnderMaintMesssage != null)
                            txtUnderMaintMesssage.text = response.data.note;
                        throw new RequestException("Under maintenance");
                    }

                    string platform = "Unknown";
#if UNITY_EDITOR
                        platform = "Editor";
#elif UNITY_ANDROID
                    platform = "Android";
#elif UNITY_IOS
                        platform = "iOS";
#endif

                    var fcmToken = "ABC";
                    if (string.IsNullOrEmpty(GameDefaults.PUSHID))
                    {
                        if (UnityEngine.Application.platform == RuntimePlatform.Android || UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            fcmToken = Singleton<InitializeFirebase>.Instance.Token;
                            GameDefaults.PUSHID = Singleton<InitializeFirebase>.Instance.Token;
                        }
                        else
                            fcmToken = "ABC";
                    }
                    else
                        fcmToken = GameDefaults.PUSHID;
                    var request = new RequestHelper
                    {
                        Uri = config.apiUrl + "firebase_login",
                        SimpleForm = new Dictionary<string, string>
                            {
                                { "deviceName", SystemInfo.deviceName },
                                { "deviceModel", SystemInfo.deviceModel },
                                { "os", SystemInfo.operatingSystem },
                                { "processorType", SystemInfo.processorType},
                                { "systemMemorySize", SystemInfo.systemMemorySize.ToString() },
                                { "app_version",  1.ToString()},
                                { "platform", platform},
                                { "fcm_token", fcmToken}
                            },
                        EnableDebug = true
                    };

                    RestClient.DefaultRequestHeaders = new Dictionary<string, string>
                        {
                            { "Authorization", $"Bearer {token}" }
                        };

                    return RestClient.Post<BaseResponse<int>>(request);
                })
                .Then(response =>
                {
                    _authenticating = false;
 
                    switch (response.status)
                    {
                        case 1:
                            LoginConnectionService.singleton.Login(token);
                            break;
                        case 2:
                            Loading.Instance.Hide();
                            SmsVerification.Instance.Hide();
                            SignUP.SetActive(true);
                            break;
                        default:
                            throw new RequestException(response.message);
                    }
                })
                .Catch(err =>
                {
                    _authenticating = false;
                    Loading.Instance.Hide();
                    Toast.Instance.ShowError(err.Message);
                    Debug.LogError(err.Message);
                });
        });

    }
}
