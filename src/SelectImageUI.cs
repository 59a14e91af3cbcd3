/*
 * Runs a single shared popup through which other scripts get a texture from the device gallery or
 * camera. A caller opens it with ShowPopup, passing its own name and a selection type. Both are
 * stored and handed back through SelectedImageCallback to every subscriber, together with the
 * loaded texture or null on cancel, and subscribers filter by name. Camera use depends on the
 * Android camera permission, tracked in two flags that the permission callbacks and application
 * focus keep up to date.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.Android;

public class SelectImageUI : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance in Awake; later duplicates destroy their own GameObject.
    /// </summary>
    public static SelectImageUI Instance;
    public Action<string,Texture2D,string> SelectedImageCallback;
    /// <summary>
    /// HidePopup clears UIName, while ImageSelectionType keeps its last value.
    /// </summary>
    private string UIName = "", ImageSelectionType="";

    [SerializeField] private GameObject popupUI;

    private bool isCameraPermissionAllow;
    /// <summary>
    /// Set only after the user denies with don't-ask-again; from then on the camera button opens
    /// the app settings instead of asking again.
    /// </summary>
    private bool isCameraPermissionDontAsk;


    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else if(Instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        isCameraPermissionAllow = Permission.HasUserAuthorizedPermission(Permission.Camera);
        if(!isCameraPermissionAllow)
        {
            isCameraPermissionAllow = false;
        }
        else
        {
            isCameraPermissionAllow = true;
        }
    }

    /// <summary>
    /// Rechecks the permission when the app regains focus, so granting it in the settings screen
    /// clears the don't-ask state.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus && Permission.HasUserAuthorizedPermission(Permission.Camera))
        {
            isCameraPermissionAllow = true;
            isCameraPermissionDontAsk = false;
        }
    }

    public Texture2D mainTexture;

    public void ShowPopup(string Callfrom,string imageSelectionType)
    {
        UIName = Callfrom;
        ImageSelectionType = imageSelectionType;
        popupUI.SetActive(true);
    }

    public void HidePopup()
    {
        UIName = "";
        popupUI.SetActive(false);
    }

    public void onCloseClick()
    {
        HidePopup();
    }

    public void onGalleryClick()
    {
        StartCoroutine(PickImageFromGallery());
    }

    public void onCameraClick()
    {
        // A permission request runs asynchronously, so the flag is still false at the check below
        // and the camera is opened from PermissionCallbacks_PermissionGranted instead. Only a
        // permission that was already granted opens the camera directly.
        if (!isCameraPermissionAllow)
        {
            if (isCameraPermissionDontAsk)
            {
                RedirectToSettingForCameraPermission();
            }
            else
            {
                var callbackObject = new PermissionCallbacks();
                callbackObject.PermissionDenied += PermissionCallbacks_PermissionDenied;
                callbackObject.PermissionGranted += PermissionCallbacks_PermissionGranted;
                callbackObject.PermissionDeniedAndDontAskAgain += PermissionCallbacks_PermissionDeniedAndDontAskAgain;
                Permission.RequestUserPermission(Permission.Camera, callbackObject);
            }
        }
        if (isCameraPermissionAllow)
        {
            StartCoroutine(pickImagefromCamera());
        }
    }

    /// <summary>
    /// Builds an Android intent for this app's details page in settings, using the package name
    /// from the current Unity activity; any failure in the Java calls is logged and swallowed.
    /// </summary>
    private void RedirectToSettingForCameraPermission()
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
                            using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", uri))
                            {
                                intent.Call<AndroidJavaObject>("addCategory", "android.intent.category.DEFAULT");
                                intent.Call<AndroidJavaObject>("setFlags", 0x10000000);
                                currentActivity.Call("startActivity", intent);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    /// <summary>
    /// Records the refusal so that later camera clicks go to the settings screen.
    /// </summary>
    internal void PermissionCallbacks_PermissionDeniedAndDontAskAgain(string permissionName)
    {
        isCameraPermissionDontAsk = true;
        isCameraPermissionAllow = false;
        Debug.LogError("Camera Permission Callback : Dont Ans and Denied : " + permissionName + " PermissionDeniedAndDontAskAgain");
    }

    /// <summary>
    /// Starts the camera right away, completing the click that triggered the request.
    /// </summary>
    internal void PermissionCallbacks_PermissionGranted(string permissionName)
    {
        isCameraPermissionAllow = true;
        if (isCameraPermissionAllow)
        {
            StartCoroutine(pickImagefromCamera());
        }
        Debug.LogError("Camera Permission Callback : Granted : " + permissionName + " PermissionCallbacks_PermissionGranted");
    }

    internal void PermissionCallbacks_PermissionDenied(string permissionName)
    {
        isCameraPermissionAllow = false;
        Debug.LogError("Camera Permission Callback : Denied : " + permissionName + " PermissionCallbacks_PermissionDenied");
    }

    private IEnumerator pickImagefromCamera()
    {
        // The photo is limited to 1024 pixels; an empty or null path means the user cancelled, and
        // subscribers get a null texture.
        yield return NativeCamera.TakePicture((path) =>
        {
            if (path == "" || path == null)
            {
                mainTexture = null;
                SelectedImageCallback(UIName, mainTexture, ImageSelectionType);
            }
            else
            {
                StartCoroutine(ImagePickerOnCompleted(path, "pan", (Texture texture) =>
                {
                    mainTexture = (Texture2D)texture;
                    SelectedImageCallback(UIName, mainTexture, ImageSelectionType);
                }));
            }
        }, 1024, true, NativeCamera.PreferredCamera.Default);
    }

    private IEnumerator PickImageFromGallery()
    {
        // The selection type string is also passed to the gallery picker as its title; an empty or
        // null path is reported as a null texture.
        yield return NativeGallery.GetImageFromGallery((path) =>
        {
            if (path == "" || path == null)
            {
                mainTexture = null;
                SelectedImageCallback(UIName, mainTexture, ImageSelectionType);
            }
            else
            {
                StartCoroutine(ImagePickerOnCompleted(path, "pan", (Texture texture) =>
                {
                    mainTexture = (Texture2D) texture;
                    SelectedImageCallback(UIName, mainTexture, ImageSelectionType);
                }));
            }
        }, ImageSelectionType, "image/*");
        yield return null;
    }

    /// <summary>
    /// Loads the picked file scaled to at most 512 pixels and kept readable, so subscribers can
    /// encode it, then waits one frame before calling back.
    /// </summary>
    IEnumerator ImagePickerOnCompleted(string path, string s, System.Action<Texture> callback)
    {
        Texture texture = NativeGallery.LoadImageAtPath(path, 512, false, true, false);
        yield return null;
        callback(texture);
    }
}
