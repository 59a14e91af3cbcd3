/*
 * Reads Firebase Remote Config once Firebase is ready, then shows an update prompt or a
 * maintenance screen based on the fetched values. Setup starts either from the availability event
 * or from Start when Firebase is already up. The fetch chain finishes off the main thread, so it
 * only sets a flag. Update then acts on that flag once on the main thread and clears it.
 */
using System;
using System.Threading.Tasks;
using Firebase.RemoteConfig;
using TMPro;
using UnityEngine;

/// <summary>
/// remote value update.
/// </summary>
public class AppUpdateHandler : MonoBehaviour
{
    public static AppUpdateHandler Instance;
    public GameObject container;
    public TextMeshProUGUI messageText;
    private string _appVersionStr;

    /// <summary>
    /// Set from the task continuation and read in Update; it stays true only until the next Update
    /// consumes it.
    /// </summary>
    private bool FetchSuccess { get; set; }

    private void Awake()
    {
        _appVersionStr = Application.version;
        Instance = this;
    }

    private void OnEnable()
    {
        InitializeFirebase.OnFirebaseAvailable += InitFirebase;
    }

    private void OnDisable()
    {
        InitializeFirebase.OnFirebaseAvailable -= InitFirebase;
    }

    private void Start()
    {
        if (Singleton<InitializeFirebase>.Instance.firebaseInitialized) InitFirebase();
    }

    private void InitFirebase()
    {
        // Fallbacks used when a key is missing: version 0.0.0 never exceeds the app version, and
        // "0" reads as not in maintenance.
        var defaults =
            new System.Collections.Generic.Dictionary<string, object>
            {
                {"latest_release", "0.0.0"},
                {"in_maintenance", "0"}
            };

        var remoteConfig = FirebaseRemoteConfig.DefaultInstance;
        // Sets the defaults, fetches with a zero cache age so values are always requested fresh,
        // then activates them. Each ContinueWith runs whatever the previous task's outcome was, so
        // FetchComplete only sees whether activation succeeded.
        remoteConfig.SetDefaultsAsync(defaults)
            .ContinueWith(
                result => { return remoteConfig.FetchAsync(TimeSpan.Zero); })
            .Unwrap()
            .ContinueWith(result => remoteConfig.ActivateAsync())
            .Unwrap()
            .ContinueWith(FetchComplete);

        // Enable analytics in Firebase
        Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
    }

    private void FetchComplete(System.Threading.Tasks.Task fetchTask)
    {
        if (fetchTask.IsCanceled)
        {
            Debug.Log("Fetch canceled.");
        }
        else if (fetchTask.IsFaulted)
        {
            Debug.Log("Fetch encountered an error.");
        }
        else if (fetchTask.IsCompleted)
        {
            FetchSuccess = true;
            Debug.Log("Fetch completed successfully!");
        }
    }


    private void Update()
    {
        if (FetchSuccess)
        {
            FetchSuccess = false;
            CheckIfMaintenance();
            CheckForUpdate();
        }
    }

    public void OnUpdateClick()
    {
        Application.OpenURL(FirebaseRemoteConfig.DefaultInstance.GetValue("download_url_android").StringValue);
    }

    public void ShowUpdateDialog(string updateMessage)
    {
        messageText.SetText(updateMessage);
        container.SetActive(true);
    }

    private void CheckForUpdate()
    {
        var latestVersion = FirebaseRemoteConfig.DefaultInstance.GetValue("latest_release").StringValue;
        var updateMessage = FirebaseRemoteConfig.DefaultInstance.GetValue("update_message").StringValue;
        Debug.LogError("Latest Version: " + latestVersion);
        Debug.LogError("AppVersion: " + _appVersionStr + ", latestVerion: " + latestVersion);
        var appVer = new Version(_appVersionStr);
        // Versions are compared component by component: a latest of "1.3.0" against an app version
        // of "1.2.9" gives a positive result and shows the dialog, while equal versions show
        // nothing.
        if (new Version(latestVersion).CompareTo(appVer) > 0) ShowUpdateDialog(updateMessage);
    }

    private void CheckIfMaintenance()
    {
        var inMaintenance = FirebaseRemoteConfig.DefaultInstance.GetValue("in_maintenance").BooleanValue;
        var description = FirebaseRemoteConfig.DefaultInstance.GetValue("maintenance_desc").StringValue;
        if (inMaintenance) Loading.Instance.Show(description);
    }
}
