/*
 * Hands a downloaded APK to the Android package installer and reports progress in a dialog. The
 * private InstallApp builds a content URI for the file through a FileProvider whose authority is
 * the app's package name plus ".fileprovider". It wraps that URI in an ACTION_VIEW intent typed as
 * a package archive and starts it from Unity's current activity. The dialog canvas appears first,
 * and its text changes from "Installing App" to "Success" or to the error message. The close
 * button is revealed only on failure.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;

public class AppUpdateController : Singleton<AppUpdateController>
{
    public GameObject canvas;
    public GameObject ButtonCloseDialog;
    public Text txtDetail;

    public void InstallApp()
    {
    }


    /// <summary>
    /// Returns true when startActivity returned without throwing, which only means the installer
    /// screen was launched, not that the install finished. Any exception raised through the Java
    /// bridge lands in the catch and yields false, for example getUriForFile rejecting a path that
    /// the provider is not configured to serve.
    /// </summary>
    bool InstallApp(string apkPath)
    {
        Debug.LogError("InstallApp : apkPath :: $" + apkPath);
        canvas.SetActive(true);
        bool installed = true;
        txtDetail.GetComponent<Text>().text = "Installing App";
        try
        {
            Debug.LogError("InstallApp : try : 0 ");
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject applicationContext = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            Debug.LogError("InstallApp : try : 1 : " + applicationContext);
            string packageName = applicationContext.Call<string>("getPackageName");
            string authority = packageName + ".fileprovider";
            Debug.LogError("InstallApp : try : 2 : " + packageName + " :: " + authority);
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            string actionView = intentClass.GetStatic<string>("ACTION_VIEW");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", actionView);
            Debug.LogError("InstallApp : try : 3 : " + actionView + " :: " + intentClass + " :: " + intentObject);

            int FLAG_ACTIVITY_NEW_TASK = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
            int FLAG_GRANT_READ_URI_PERMISSION = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");
            Debug.LogError("InstallApp : try : 4 : " + FLAG_ACTIVITY_NEW_TASK + " :: " + FLAG_GRANT_READ_URI_PERMISSION);
            AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", apkPath);
            AndroidJavaClass fileProvider = new AndroidJavaClass("android.support.v4.content.FileProvider");
            // A content URI is used because the installer reads the file from another app.
            // FLAG_GRANT_READ_URI_PERMISSION, added below, gives the installer read access to that
            // URI.
            AndroidJavaObject uriObject = fileProvider.CallStatic<AndroidJavaObject>("getUriForFile", applicationContext, authority, fileObject);
            Debug.LogError("InstallApp : try : 5 : " + fileObject + " :: " + fileProvider + " :: " + uriObject);

            intentObject.Call<AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
            intentObject.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
            intentObject.Call<AndroidJavaObject>("addFlags", FLAG_GRANT_READ_URI_PERMISSION);
            currentActivity.Call("startActivity", intentObject);
            Debug.LogError("InstallApp : try : 6 : " + currentActivity);
            txtDetail.GetComponent<Text>().text = "Success";

        }
        catch (Exception ex)
        {
            Debug.LogError("InstallApp : catch : " + ex);
            ButtonCloseDialog.SetActive(true);
            txtDetail.GetComponent<Text>().text = "Error: " + ex.Message;
            installed = false;

        }
        return installed;
    }
}
