// Stand-in for the UniWebView plug-in: a component that logs the calls made on it; no page is shown.
using System;
using UnityEngine;

public enum UniWebViewTransitionEdge { None = 0 }

public struct UniWebViewMessage
{
    public string Path { get; }
}

public class UniWebView : MonoBehaviour
{
    public void CleanCache()
    {
        Debug.Log("UniWebView.CleanCache");
    }

    public bool Hide(bool fade, UniWebViewTransitionEdge edge, float duration, Action completionHandler)
    {
        Debug.Log($"UniWebView.Hide fade={fade} edge={edge} duration={duration}");
        completionHandler?.Invoke();
        return true;
    }

    public void SetShowToolbar(bool show, bool animated, bool onTop, bool adjustInset)
    {
        Debug.Log($"UniWebView.SetShowToolbar show={show} animated={animated} onTop={onTop} adjustInset={adjustInset}");
    }
}
