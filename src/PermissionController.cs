/*
 * Gets coarse location permission and a position, then asks the server whether play is allowed.
 * Start runs AskPermission, which requests the permission once and polls every half second until a
 * flag says it is settled. It then tries FindLocation to read coordinates and passes them to
 * StatusCheckRequest, which quits the app if the server refuses. Permission callbacks and
 * OnApplicationFocus change the flags the coroutine polls.
 */
using Proyecto26;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Android;
using RestClient = Proyecto26.RestClient;

public class PermissionController : Singleton<PermissionController>
{
    /// <summary>
    /// Ends the permission loop. Granting sets it, and so does deny-and-don't-ask-again, so that
    /// case also lets the loop finish.
    /// </summary>
    public bool isLocationPermissionAllow = false;
    private bool isOnceLocationPermissionRequest = false;
    private bool isStateAllow = false;
    /// <summary>
    /// False while a request or alert is pending; OnApplicationFocus acts only then, and sets it
    /// back to true before checking.
    /// </summary>
    public bool isLcationPermissionRetry = true;
    /// <summary>
    /// With both coordinates at -1 there is no reading yet; the search loop keeps going while both
    /// still hold it.
    /// </summary>
    private float Lattitude = -1f;
    private float longitude = -1f;
    private bool isEnabledByUserStatus = false;
    /// <summary>
    /// Set when the location search gives up on its second pass; StatusCheckRequest then skips the
    /// server check.
    /// </summary>
    private bool isForcefullyGameStart = false;
    private void Start()
    {
        StartCoroutine("AskPermission");
    }
    private IEnumerator AskPermission()
    {
        PermissionCallbacks callbacks = new PermissionCallbacks();
        callbacks.PermissionDenied += PermissionCallbacks_PermissionDenied;
        callbacks.PermissionGranted += PermissionCallbacks_PermissionGranted;
        callbacks.PermissionDeniedAndDontAskAgain += PermissionCallbacks_PermissionDeniedAndDontAskAgain;
        while (!isLocationPermissionAllow)
        {
            if (!Permission.HasUserAuthorizedPermission(Permission.CoarseLocation))
            {
                if (!isOnceLocationPermissionRequest)
                {
                    isOnceLocationPermissionRequest = true;
                    // Marks a pending request, so the next focus gain re-checks the permission and
                    // shows the settings alert if it is still missing.
                    isLcationPermissionRetry = false;
                    Permission.RequestUserPermission(Permission.CoarseLocation, callbacks);
                }
            }
            else
            {
                isLocationPermissionAllow = true;
            }
            if (Permission.HasUserAuthorizedPermission(Permission.CoarseLocation))
            {
                yield return new WaitForSeconds(0.5f);
                isLocationPermissionAllow = true;
            }
            if (!isLocationPermissionAllow)
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
        yield return new WaitForSeconds(0.5f);

        if (isLocationPermissionAllow)
        {
            int iterateCount = 0;
            while (!isEnabledByUserStatus)
            {
                iterateCount++;
                yield return new WaitForSeconds(0.5f);
                yield return StartCoroutine(FindLocation());

                // Example: a first pass with location services off leaves the status false and the
                // coordinates at -1, so the loop repeats. If the second pass also fails, play goes
                // on without a server check. A pass that reads coordinates ends the loop.
                if (iterateCount == 2 && !isEnabledByUserStatus)
                {
                    isForcefullyGameStart = true;
                    isEnabledByUserStatus = true;
                }
                else if (Lattitude == -1 && longitude == -1)
                {
                    isEnabledByUserStatus = false;
                }
            }
        }
        StatusCheckRequest();
    }
    private void StatusCheckRequest()
    {
        if (isForcefullyGameStart)
            return;
        var config = Contexts.sharedInstance.network.connectionConfigs.value;
        // InvariantCulture gives the coordinates a dot as decimal separator on any device locale.
        RequestHelper helper = new RequestHelper()
        {
            Uri = config.apiUrl + "check_state",
  
            SimpleForm = new Dictionary<string, string>
                        {
                            { "token", GameDefaults.AUTH_KEY },
                            { "latitude", Lattitude.ToString(CultureInfo.InvariantCulture) },
                            { "longitude", longitude.ToString(CultureInfo.InvariantCulture) },
                        },
            EnableDebug = true

        };
        RestClient.Post<BaseResponse<int>>(helper).Then(response =>
        {
            // Play is blocked only when status is 0 and data is not 1; the alert's button quits
            // the app. Network errors are only logged, so play continues.
            if (response.status == 0 && response.data != 1)
            {

                AlertDialog.Instance.Show("Alert", response.message, () =>
                {
                    Application.Quit();
                });
            }
        }).Catch(err =>
        {
            Debug.LogError(err.Message);

        });
    }
    /// <summary>
    /// Opens this app's details page in Android system settings, where the permission can be
    /// granted by hand; any exception from the Java calls is logged, not thrown.
    /// </summary>
    public void RedirectToSettingForLocationPermission()
    {
        try
        {
            using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    string packageName = currentActivity.Call<string>("getPackageName");
                    using (AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri"))
                    {
                        using (AndroidJavaObject uri = uriClass.CallStatic<AndroidJavaObject>("fromParts", "package", packageName, null))
                        {
                            using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[2] { "android.settings.APPLICATION_DETAILS_SETTINGS", uri }))
                            {
                                intent.Call<AndroidJavaObject>("addCategory", new object[1] { "android.intent.category.DEFAULT" });
                                intent.Call<AndroidJavaObject>("setFlags", new object[1] { 0x10000000 });
                                currentActivity.Call("startActivity", intent);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }
    private void showAlertPopup()
    {
        // With the retry flag false, the next focus gain repeats the check, so coming back from
        // settings without granting shows this alert again.
        isLcationPermissionRetry = false;
        AlertDialog.Instance.Show("Success", "Location Permission Require for Game. You should allow Location permission.", () =>
        {
            RedirectToSettingForLocationPermission();
            return;
        });
    }
    void OnApplicationFocus(bool hasFocus)
    {
        // Example: a request sets the retry flag false. When the app regains focus the flag turns
        // true, and a granted permission sets the loop flag, otherwise the alert appears.
        if (hasFocus && !isLcationPermissionRetry)
        {
            isLcationPermissionRetry = true;
            if (Permission.HasUserAuthorizedPermission(Permission.CoarseLocation))
            {
                isLocationPermissionAllow = true;
                return;
            }
            showAlertPopup();
        }
    }
    internal void PermissionCallbacks_PermissionDeniedAndDontAskAgain(string permissionName)
    {
        // The loop flag is set even though permission was refused, so AskPermission stops asking
        // and moves on to the location step.
        isLocationPermissionAllow = true;
    }
    internal void PermissionCallbacks_PermissionGranted(string permissionName)
    {
        isLcationPermissionRetry = true;
        isLocationPermissionAllow = true;
    }
    internal void PermissionCallbacks_PermissionDenied(string permissionName)
    {
        isLocationPermissionAllow = false;
    }
    //latitude and longitude start
    IEnumerator FindLocation()
    {
        if (!Input.location.isEnabledByUser)
            yield break;

        isEnabledByUserStatus = true;
        Input.location.Start();
        int maxWait = 5;
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }

        // Any status but Running, including a timeout still in Initializing, clears the status
        // flag, so AskPermission tries again or gives up.
        if (!Input.location.status.ToString().Contains("Running"))
        {
            isEnabledByUserStatus = false;
        }


        // A wait that ran out stops the service without reading coordinates, even if Running was
        // reached on the last poll.
        if (maxWait < 1)
        {
            Input.location.Stop();
            yield break;
        }

        if (Input.location.status == LocationServiceStatus.Failed)
        {
            Input.location.Stop();
            yield break;
        }
        else
        {
            // Coordinates come from the last reading; the service runs one more second before
            // being stopped.
            Lattitude = Input.location.lastData.latitude;
            longitude = Input.location.lastData.longitude;
            yield return new WaitForSeconds(1);
            Input.location.Stop();
        }
    }
    //latitude and longitude end
}
