// Stand-in for the NativeShare plug-in: logs each share, records the last one's text in LastText and
// answers its callback with Shared. TargetExists answers from InstalledTargets, which a test fills.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    public enum ShareResult { Shared = 1 }

    public delegate void ShareResultCallback(ShareResult result, string shareTarget);

    // Package names that TargetExists finds (none by default).
    public static readonly List<string> InstalledTargets = new List<string>();

    // The text of the last share made.
    public static string LastText;

    string text, subject, title;
    readonly List<string> targets = new List<string>();
    ShareResultCallback callback;

    public static bool TargetExists(string androidPackageName, string androidClassName = null)
    {
        var exists = InstalledTargets.Contains(androidPackageName);
        Debug.Log($"NativeShare.TargetExists {androidPackageName} -> {exists}");
        return exists;
    }

    public NativeShare AddTarget(string androidPackageName, string androidClassName = null)
    {
        targets.Add(androidPackageName);
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject;
        return this;
    }

    public NativeShare SetTitle(string title)
    {
        this.title = title;
        return this;
    }

    public NativeShare SetCallback(ShareResultCallback callback)
    {
        this.callback = callback;
        return this;
    }

    public void Share()
    {
        LastText = text;
        Debug.Log($"NativeShare.Share title={title} subject={subject} targets={string.Join(",", targets)} text={text}");
        callback?.Invoke(ShareResult.Shared, targets.Count > 0 ? targets[0] : null);
    }
}
