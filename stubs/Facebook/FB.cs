// Stand-in for the Facebook Unity SDK (Facebook.Unity): Init succeeds; login gives an access token
// for TestUser (its TokenString is TestUser too); nothing is cancelled. Callbacks run inside the call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    /// <summary>
    /// The SDK's IResult also carries Error, RawResult and ResultDictionary, but here only
    /// Cancelled exists, so no result can report an error.
    /// </summary>
    public interface IResult
    {
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    internal sealed class Result : ILoginResult, IShareResult
    {
        public bool Cancelled => false;
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
        public string TokenString { get; internal set; }
        public IEnumerable<string> Permissions { get; internal set; }
    }

    public static class FB
    {
        /// <summary>Test hook: the Facebook user who logs in.</summary>
        public static string TestUser = "facebook-user-1";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("Facebook stand-in: ActivateApp");

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = new AccessToken
            {
                UserId = TestUser,
                TokenString = TestUser,
                Permissions = (permissions ?? Enumerable.Empty<string>()).ToList()
            };
            callback?.Invoke(new Result());
        }

        public static void LogOut() => AccessToken.CurrentAccessToken = null;

        /// <summary>
        /// No share dialog opens, unlike the SDK, and the title and description are only logged.
        /// </summary>
        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "",
            Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Debug.Log("Facebook stand-in: ShareLink " + contentTitle + ": " + contentDescription);
            callback?.Invoke(new Result());
        }
    }
}
