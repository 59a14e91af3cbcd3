/*
 * Signs players in through Firebase Authentication as guests, with Facebook, Google or Apple, with
 * a phone code or with a fixed test email, and links or unlinks providers on the current user.
 * Every provider ends in a Credential passed to LinkOrSignInWithCredentials, which signs in or
 * links according to _isLinkAccount, so each entry point sets that flag first. AuthStateChanged
 * keeps _user in step with the default auth and raises OnAuthStateChangedEvent, except while
 * linking. A second auth on its own app signs in with a stored link credential to handle
 * conflicts. Progress and errors are shown through Loading and Toast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using AppleAuth;
using AppleAuth.Enums;
using AppleAuth.Interfaces;
using AppleAuth.Native;
using Facebook.Unity;
using Firebase;
using Firebase.Analytics;
using Firebase.Auth;
using Firebase.Extensions;
using Google;
using UnityEngine;

public class AuthManager : Singleton<AuthManager>
{
    private FirebaseAuth _auth;
    private FirebaseUser _user;

    /// <summary>
    /// Auth on a separate app named LinkAuth, so signing in here leaves the default auth's user
    /// untouched.
    /// </summary>
    private FirebaseAuth _otherAuth;
    /// <summary>
    /// True when credentials should be linked to _user rather than signed in with. It also silences
    /// AuthStateChanged and decides whether a failure raises OnAccountLinkFailEvent.
    /// </summary>
    private bool _isLinkAccount;
    /// <summary>
    /// The last credential sent for linking, reused by ConfirmLinkConflict and HandleDeleteUser.
    /// </summary>
    private Credential _cred;
    public TextAsset firebaseConfig;
    private string _guestName;

    private readonly List<string> facebookPermissions = new List<string>
        {"public_profile", "email"};

    public static event Action OnAuthStateChangedEvent;
    IAppleAuthManager appleAuthManager;
    /// <summary>
    /// 60000 ms, the 60-second auto-verification window given to VerifyPhoneNumber.
    /// </summary>
    private const uint PhoneAuthTimeoutMs = 60000;
    /// <summary>
    /// Set by the code-sent callback. VerifyReceivedPhoneCode needs it, so a code can only be
    /// checked after that callback has run.
    /// </summary>
    private string _phoneAuthVerificationId;
    public static event Action OnAccountLinkFailEvent;
    /// <summary>
    /// Reads _user directly, so it needs a signed-in user.
    /// </summary>
    public bool IsGuest => _user.IsAnonymous;

    public bool HasFacebookProvider =>
        _user.ProviderData.ToList()
            .Exists(info => info.ProviderId == "facebook.com");

    public bool HasAppleProvider =>
        _user.ProviderData.ToList()
            .Exists(info => info.ProviderId == "apple.com");

    /// <summary>
    /// Returns the last 10 characters of the phone number, dropping a country prefix:
    /// "+919876543210" has length 13, so the start is 3 and the result is "9876543210". It expects
    /// at least 10 characters and returns an empty string when there is no user or no number.
    /// </summary>
    public string Mobile
    {
        get
        {
            if (CurrentUser != null)
            {
                if (!string.IsNullOrWhiteSpace(CurrentUser.PhoneNumber))
                {
                    var phoneNumber = CurrentUser.PhoneNumber;
                    var numLength = phoneNumber.Length;
                    var start = numLength - 10;
                    return phoneNumber.Substring(start, numLength - start);
                }

                return "";
            }

            return "";
        }
    }

    public string Email
    {
        get
        {
            if (CurrentUser != null) return CurrentUser.Email;
            return "";
        }
    }

    public FirebaseUser CurrentUser => _user;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Raises OnAuthStateChangedEvent each time the Login scene loads, so its listeners refresh
        // even when the signed-in user is unchanged.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Login") OnAuthStateChangedEvent?.Invoke();
        };
        // The Facebook SDK is initialized once, and InitCallback activates it afterwards; an SDK
        // that is already initialized is activated directly. Errors from either SDK setup are only
        // logged.
        try
        {
            //Initializing the Facebook SDK
            if (!FB.IsInitialized)
                FB.Init(InitCallback, OnHideUnity);
            else
                FB.ActivateApp();

            // RequestIdToken is needed because LoginWithGoogle builds its Firebase credential from
            // the returned IdToken.
            GoogleSignIn.Configuration = new GoogleSignInConfiguration
            {
                RequestEmail = true,
                RequestIdToken = true,
                WebClientId = "YOUR_WEB_CLIENT_ID.apps.googleusercontent.com"
            };
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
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
        // Apple sign-in exists only on supported platforms. Elsewhere appleAuthManager stays null,
        // Update skips it, and the Apple login methods must not be called.
        if (AppleAuthManager.IsCurrentPlatformSupported)
        {
            var deserializer =
                new PayloadDeserializer();
            appleAuthManager = new AppleAuthManager(deserializer);
        }
    }

    private void Update()
    {
        // Pumps the Apple plugin each frame so its login callbacks are delivered.
        appleAuthManager?.Update();
    }

    private static void InitCallback()
    {
        if (FB.IsInitialized)
            FB.ActivateApp();
        else
            Debug.Log("Failed to Initialize the Facebook SDK");
    }

    private static void OnHideUnity(bool isGameShown)
    {
        // Pauses the game while the Facebook dialog hides it and resumes when the game is shown
        // again.
        Time.timeScale = !isGameShown ? 0 : 1;
    }

    /// <summary>
    /// Nothing happens when the user is unchanged or a link is under way, since linking keeps the
    /// same user. A new non-null user counts as a sign-in: _user is updated and the event fires. A
    /// null user counts as a sign-out: _user becomes null and no event fires.
    /// </summary>
    private void AuthStateChanged(object sender, EventArgs eventArgs)
    {
        if (_auth.CurrentUser == _user || _isLinkAccount) return;
        var isSignedIn = _user != _auth.CurrentUser && _auth.CurrentUser != null;
        if (!isSignedIn && _user != null)
        {
            Debug.Log("Signed out " + _user.UserId);
        }

        _user = _auth.CurrentUser;
        if (!isSignedIn) return;
        Debug.Log("Signed in " + _user.UserId);
        OnAuthStateChangedEvent?.Invoke();
    }

    public void TokenAsync(bool forceRefresh, Action<string> token)
    {
        // Continues on the main thread and hands the token string to the callback; this needs a
        // signed-in _user.
        _user.TokenAsync(forceRefresh).ContinueWithOnMainThread(task =>
            {
                token.Invoke(task.IsCompletedSuccessfully ? task.Result : "");
            }
        );
    }

    #region FirebaseLogin

    /// <summary>
    /// Runs once Firebase is available. The handler is attached before the direct AuthStateChanged
    /// call, which picks up a user already restored from an earlier session. The second app is
    /// built from the JSON in firebaseConfig.
    /// </summary>
    private void InitFirebase()
    {
        Debug.Log("Enabling data collection.");
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        Debug.Log("Setting up Firebase Auth");
        _auth = FirebaseAuth.DefaultInstance;
        _auth.StateChanged += AuthStateChanged;
        _otherAuth = FirebaseAuth.GetAuth(Firebase.FirebaseApp.Create(
            Firebase.AppOptions.LoadFromJsonConfig(firebaseConfig.text), "LinkAuth"));
        AuthStateChanged(this, null);
    }

    private void OnDestroy()
    {
        // Skips cleanup when Firebase never became available.
        if (_auth == null) return;
        _auth.StateChanged -= AuthStateChanged;
        _auth = null;
    }

    #endregion

    #region GuestLogin

    public void LoginWithGuest(string guestName)
    {
        _guestName = guestName;
        // Anonymous sign-in; on success, listeners are notified through AuthStateChanged.
        _auth.SignInAnonymouslyAsync().ContinueWithOnMainThread(HandleSignInWithUser);
    }

    #endregion

    #region FB GOOGLE LOGIN

    public void LoginWithFacebook()
    {
        // Signs out first so the new credential replaces the current user, and clears the link
        // flag so the credential signs in rather than links.
        SignOut();
        _isLinkAccount = false;
        FB.LogInWithReadPermissions(facebookPermissions, AuthCallback);
    }

    public void LoginWithGoogle()
    {
        SignOut();
        _isLinkAccount = false;
        GoogleSignIn.DefaultInstance.SignIn().ContinueWithOnMainThread(task =>
            {
                // Cancellation only hides the loading screen, and a failure also shows a toast. On
                // success the ID token is turned into a Firebase credential.
                if (task.IsCanceled)
                    Loading.Instance.Hide();
                else if (task.IsFaulted)
                {
                    Loading.Instance.Hide();
                    Toast.Instance.ShowError("Some thing went wrong!");
                }
                else
                {
                    var credential = GoogleAuthProvider.GetCredential(task.Result.IdToken, null);
                    LinkOrSignInWithCredentials(credential);
                }
            }
        );
    }

    #endregion

    #region ==========[ APPLE LOGIN ]==========

    public void LoginWithApple()
    {
        _isLinkAccount = false;
        GetAppleCredentials();
    }

    public void LinkWithApple()
    {
        _isLinkAccount = true;
        GetAppleCredentials();
    }

    private void GetAppleCredentials()
    {
        Debug.Log("Start apple login ");
        // The raw nonce goes to Firebase and its SHA-256 hash goes to Apple. Firebase hashes the
        // raw value and compares it with the nonce in Apple's identity token, so both must come
        // from the same call.
        var rawNonce = GenerateRandomString(32);
        var nonce = GenerateSHA256NonceFromRawNonce(rawNonce);
        var appleIdArgs =
            new AppleAuthLoginArgs(LoginOptions.IncludeEmail | LoginOptions.IncludeFullName, nonce);
        appleAuthManager.LoginWithAppleId(
            appleIdArgs,
            credential =>
            {
                Debug.Log("Apple login success");
                // Obtained credential, cast it to IAppleIDCredential
                if (credential is not IAppleIDCredential appleIdCredential) return;
                // The plugin returns the token and the code as UTF-8 bytes, while Firebase takes
                // them as strings.
                var identityToken = Encoding.UTF8.GetString(
                    appleIdCredential.IdentityToken,
                    0,
                    appleIdCredential.IdentityToken.Length);
                var authorizationCode = Encoding.UTF8.GetString(
                    appleIdCredential.AuthorizationCode,
                    0,
                    appleIdCredential.AuthorizationCode.Length);
                var firebaseCredential =
                    OAuthProvider.GetCredential("apple.com", identityToken,
                        rawNonce,
                        authorizationCode);
                LinkOrSignInWithCredentials(firebaseCredential);
            },
            error =>
            {
                Debug.Log("Some thing is wrong with apple login");
                Loading.Instance.Hide();
                Toast.Instance.ShowError(error.LocalizedDescription ?? "");
            });
    }

    #endregion

    #region FacebookAuthCallback

    private void AuthCallback(ILoginResult result)
    {
        // Shared by login and linking. FB.IsLoggedIn, not the result object, decides success, and
        // what happens to the credential depends on _isLinkAccount.
        if (FB.IsLoggedIn)
        {
            var aToken = AccessToken.CurrentAccessToken;
            Debug.Log(aToken.UserId);
            foreach (var perm in aToken.Permissions) Debug.Log(perm);
            VerifyFacebook(aToken.TokenString);
        }
        else
        {
            Loading.Instance.Hide();
            Toast.Instance.ShowError("You cancelled login");
            Debug.Log("User cancelled login");
        }
    }

    private void VerifyFacebook(string accessToken)
    {
        var cred = FacebookAuthProvider.GetCredential(accessToken);
        LinkOrSignInWithCredentials(cred);
    }

    private void LinkOrSignInWithCredentials(Credential cred)
    {
        // Linking needs a signed-in _user and keeps the credential in _cred for a later conflict
        // retry. Signing in replaces the default auth's user.
        if (_isLinkAccount)
        {
            Loading.Instance.Show("Account Linking..");
            _cred = cred;
            _user.LinkWithCredentialAsync(cred).ContinueWithOnMainThread(HandleLinkWithUser);
        }
        else
        {
            _auth.SignInWithCredentialAsync(cred).ContinueWithOnMainThread(HandleSignInWithUser);
        }
    }

    #endregion

    #region PhoneEmailLogIn

    public void SigninWithEmailAsync()
    {
        Debug.Log("Attempting to sign in as tester@studio.example...");
        // Signs in a fixed test account through the same completion handler.
        _auth.SignInWithEmailAndPasswordAsync("tester@studio.example", "YOUR_PASSWORD")
            .ContinueWithOnMainThread(HandleSignInWithUser);
    }

    private void HandleLinkWithUser(Task<FirebaseUser> task)
    {
        if (!LogTaskCompletion(task, "Link Account")) return;
        _isLinkAccount = false;
        Loading.Instance.Hide();
        Debug.Log(task.Result.DisplayName + " linked account");
    }

    private void HandleSignInWithUser(Task<FirebaseUser> task)
    {
        if (!LogTaskCompletion(task, "Sign-in")) return;
        Debug.Log(task.Result.DisplayName + " signed in");
    }

    /// <summary>
    /// Returns true only for a successful task. Failures hide the loading screen and show a toast,
    /// and any faulted operation named Sign-in reports Invalid OTP whatever the provider. A failure
    /// while _isLinkAccount is set raises OnAccountLinkFailEvent, even for Unlink or Merge.
    /// </summary>
    private bool LogTaskCompletion(Task task, string operation)
    {
        var complete = false;
        if (task.IsCanceled)
        {
            Loading.Instance.Hide();
            Toast.Instance.ShowError(operation + " canceled.");
            Debug.Log(operation + " canceled.");
        }
        else if (task.IsFaulted)
        {
            Debug.LogError("Login ERROR ::: " + task.AsyncState + " :: " + task.Exception +
                           " :: " + task.Status);
            Loading.Instance.Hide();
            if (operation == "Sign-in")
            {
                Toast.Instance.ShowError("Invalid OTP");
                Debug.Log("Invalid OTP");
            }
            else
            {
                Toast.Instance.ShowError(operation + " encountered an error.");
                Debug.Log(operation + " encountered an error.");
            }

            if (_isLinkAccount)
                OnAccountLinkFailEvent?.Invoke();


            // Logs each inner exception, and Firebase errors are also prefixed with their code
            // cast to AuthError.
            foreach (var exception in task.Exception.Flatten().InnerExceptions)
            {
                var errorCode = "";
                if (exception is FirebaseException firebaseEx)
                    errorCode = "AuthError." + ((AuthError) firebaseEx.ErrorCode) + ": ";
                Debug.Log(" ==> ==> " + errorCode + " :::: " + exception);
            }
        }
        else if (task.IsCompleted)
        {
            Debug.Log(operation + " completed");
            complete = true;
        }

        return complete;
    }

    #endregion

    #region PhoneVerify

    public void VerifyReceivedPhoneCode(string receivedCode)
    {
        // Builds a credential from the id saved by the code-sent callback and the code the player
        // typed.
        var cred = PhoneAuthProvider.GetInstance(_auth).GetCredential(_phoneAuthVerificationId, receivedCode);
        LinkOrSignInWithCredentials(cred);
    }

    public void VerifyPhoneNumber(string phoneNumber, bool isLinkAccount)
    {
        _isLinkAccount = isLinkAccount;
        Loading.Instance.Show("Verifying the phone!!");
        Debug.LogError("Auth SMS : VerifyPhoneNumber ::::: ");
        // There are four callbacks. If automatic verification completes, its credential is used
        // directly. A failure hides the UI and shows the error. When the code is sent, the
        // verification id is stored and the SMS screen opens. When auto-retrieval times out, the
        // SMS screen opens for manual entry.
        PhoneAuthProvider.GetInstance(_auth).VerifyPhoneNumber(phoneNumber, PhoneAuthTimeoutMs, null, cred =>
        {
            Loading.Instance.Hide();
            SmsVerification.Instance.Hide();
            Debug.LogError("Auth SMS : Phone Auth, auto-verification completed");
            LinkOrSignInWithCredentials(cred);
        }, error =>
        {
            Loading.Instance.Hide();
            SmsVerification.Instance.Hide();
            Toast.Instance.ShowError("Phone Auth, verification failed: " + error);
            Debug.LogError("Auth SMS : Phone Auth, verification failed: " + error);
        }, (id, token) =>
        {
            Loading.Instance.Hide();
            SmsVerification.Instance.Show();
            Debug.LogError("Auth SMS : Phone Auth, code sent : " + id + " ::: " + token);
            _phoneAuthVerificationId = id;
        }, id =>
        {
            Loading.Instance.Hide();
            SmsVerification.Instance.Show();
            Debug.LogError("Auth SMS : Phone Auth, auto-verification timed out");
        });
    }

    #endregion

    #region Unlink

    public void UnlinkAccount(string providerId)
    {
        // Acts on the default auth's current user, so it needs a signed-in user; the outcome goes
        // through LogTaskCompletion as Unlink.
        _auth.CurrentUser.UnlinkAsync(providerId).ContinueWithOnMainThread(HandleUnLinkWithUser);
    }

    private void HandleUnLinkWithUser(Task<FirebaseUser> task)
    {
        if (!LogTaskCompletion(task, "Unlink")) return;
        Debug.Log(task.Result.DisplayName + " unlinked account");
    }

    public void LinkFacebook()
    {
        // There is no sign-out here, since linking needs the current user.
        _isLinkAccount = true;
        FB.LogInWithReadPermissions(facebookPermissions, AuthCallback);
    }


    public void SignOut()
    {
        // Also logs out of the Facebook and Google SDKs when those providers are linked, so their
        // sessions end along with the Firebase one. The auth sign-out then leaves _user null
        // through AuthStateChanged.
        if (_auth?.CurrentUser == null) return;
        if (_auth.CurrentUser.ProviderData.ToList().Exists(info => info.ProviderId == "facebook.com"))
            FB.LogOut();
        if (_auth.CurrentUser.ProviderData.ToList().Exists(info => info.ProviderId.Contains("google.com")))
            GoogleSignIn.DefaultInstance.SignOut();
        _isLinkAccount = false;
        _auth.SignOut();
    }

    #endregion

    #region LinkConflict

    /// <summary>
    /// Signs in with _cred on the separate auth, which reaches the account that already holds that
    /// credential without changing the player's current user. HandleDeleteUser then links _cred to
    /// _user again.
    /// </summary>
    public void ConfirmLinkConflict()
    {
        if (_cred != null)
        {
            Loading.Instance.Show("Checking existing account..");
            _otherAuth.SignInWithCredentialAsync(_cred).ContinueWithOnMainThread(HandleMergeConflict);
        }
        else
        {
            Toast.Instance.ShowError("Some thing went wrong..");
        }
    }

    private void HandleMergeConflict(Task<FirebaseUser> task)
    {
        if (!LogTaskCompletion(task, "Merge")) return;
        // Success deletes the account that holds the credential, then HandleDeleteUser links it again.
        Loading.Instance.Show("Deleting existing account..");
        task.Result.DeleteAsync().ContinueWithOnMainThread(deleteTask => HandleDeleteUser());
    }

    public void HandleDeleteUser()
    {
        Loading.Instance.Show("Linking again..");
        _user.LinkWithCredentialAsync(_cred).ContinueWithOnMainThread(HandleLinkWithUser);
    }

    #endregion

    #region AppleLoginHelper

    /// <summary>
    /// Uses rejection sampling: bytes are drawn 16 at a time and kept only when they are below the
    /// 64-character charset length, so each kept byte maps to one character with no modulo bias.
    /// About a quarter are kept, so 32 characters take roughly 128 bytes.
    /// </summary>
    private static string GenerateRandomString(int length)
    {
        if (length <= 0)
            throw new Exception("Expected nonce to have positive length");
        const string charset = "0123456789ABCDEFGHIJKLMNOPQRSTUVXYZabcdefghijklmnopqrstuvwxyz-._";
        var cryptoRandomDataGenerator = new RNGCryptoServiceProvider();
        var result = string.Empty;
        var remainingLength = length;
        var randomNumberHolder = new byte[1];
        while (remainingLength > 0)
        {
            var randomNumbers = new List<int>(16);
            for (var randomNumberCount = 0; randomNumberCount < 16; randomNumberCount++)
            {
                cryptoRandomDataGenerator.GetBytes(randomNumberHolder);
                randomNumbers.Add(randomNumberHolder[0]);
            }

            for (var randomNumberIndex = 0; randomNumberIndex < randomNumbers.Count; randomNumberIndex++)
            {
                if (remainingLength == 0)
                    break;

                var randomNumber = randomNumbers[randomNumberIndex];
                if (randomNumber < charset.Length)
                {
                    result += charset[randomNumber];
                    remainingLength--;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Generates an SHA256 nonce from a raw nonce string.
    /// </summary>
    /// <param name="rawNonce">The raw nonce whose SHA256 will be generated.</param>
    /// <returns>The nonce representing the SHA256 of <paramref name="rawNonce"/></returns>
    private static string GenerateSHA256NonceFromRawNonce(string rawNonce)
    {
        var sha = new SHA256Managed();
        var utf8RawNonce = Encoding.UTF8.GetBytes(rawNonce);
        var hash = sha.ComputeHash(utf8RawNonce);
        var result = string.Empty;
        // Writes two lowercase hex digits per byte, so the 32-byte hash becomes 64 characters.
        for (var i = 0; i < hash.Length; i++)
            result += hash[i].ToString("x2");
        return result;
    }

    #endregion
}
