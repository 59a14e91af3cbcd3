// Stand-in for the NativeCamera plug-in: logs what it was asked and hands back the path a test set in
// NextPicturePath (null, the default, means the user cancelled). No camera is opened.
using UnityEngine;

public static class NativeCamera
{
    public enum Permission { Denied = 0, Granted = 1 }

    public enum PreferredCamera { Default = -1 }

    public delegate void CameraCallback(string path);

    // The path the next picture answers with; null means the user cancelled.
    public static string NextPicturePath;

    public static Permission TakePicture(CameraCallback callback, int maxSize = -1, bool saveAsJPEG = true,
        PreferredCamera preferredCamera = PreferredCamera.Default)
    {
        Debug.Log($"NativeCamera.TakePicture maxSize={maxSize} jpeg={saveAsJPEG} camera={preferredCamera} -> {NextPicturePath ?? "cancelled"}");
        callback?.Invoke(NextPicturePath);
        return Permission.Granted;
    }
}
