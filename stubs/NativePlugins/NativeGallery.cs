// Stand-in for the NativeGallery plug-in: logs what it was asked and hands back the path a test set in
// NextPickedPath (null, the default, means the user cancelled). Nothing is shown.
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public enum Permission { Denied = 0, Granted = 1 }

    public delegate void MediaPickCallback(string path);

    // The path the next pick answers with; null means the user cancelled.
    public static string NextPickedPath;

    public static Permission GetImageFromGallery(MediaPickCallback callback, string title = "", string mime = "image/*")
    {
        Debug.Log($"NativeGallery.GetImageFromGallery title={title} mime={mime} -> {NextPickedPath ?? "cancelled"}");
        callback?.Invoke(NextPickedPath);
        return Permission.Granted;
    }

    // A blank texture for a file that exists, null otherwise (as the plug-in answers an unreadable path).
    public static Texture2D LoadImageAtPath(string imagePath, int maxSize = -1, bool markTextureNonReadable = true,
        bool generateMipmaps = true, bool linearColorSpace = false)
    {
        Debug.Log($"NativeGallery.LoadImageAtPath {imagePath} maxSize={maxSize}");
        if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath)) return null;
        return new Texture2D();
    }
}
