// Stand-in for Firebase.Auth: no network. Accounts live in memory; a credential's key (for example
// "google:<idToken>", "phone:+919876543210") is the UserId of the account it signs in to.
// Tasks complete at once; StateChanged is raised in the call that changes CurrentUser.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    /// <summary>
    /// These numbers differ from Firebase's larger AuthError enum, so the ErrorCode values here do
    /// not match the SDK's.
    /// </summary>
    public enum AuthError
    {
        Failure = 1,
        CredentialAlreadyInUse,
        ProviderAlreadyLinked,
        NoSuchProvider,
        InvalidVerificationCode,
        InvalidVerificationId
    }

    public class Credential
    {
        internal Credential(string providerId, string key) { ProviderId = providerId; Key = key; }
        internal string ProviderId;
        internal string Key;
        internal string PhoneNumber;
        internal AuthError? Error;
    }

    public interface IUserInfo
    {
        string ProviderId { get; }
    }

    internal sealed class UserInfo : IUserInfo
    {
        public string ProviderId { get; set; }
        public string Key;
    }

    public sealed class FirebaseUser
    {
        internal readonly List<UserInfo> providers = new List<UserInfo>();

        public string UserId { get; internal set; }
        public string DisplayName { get; internal set; }
        public string Email { get; internal set; }
        public string PhoneNumber { get; internal set; }
        public bool IsAnonymous { get; internal set; }
        public IEnumerable<IUserInfo> ProviderData => providers.ToList();

        /// <summary>Answers "token-" + UserId, so the ID token names the user.</summary>
        public Task<string> TokenAsync(bool forceRefresh) => Task.FromResult("token-" + UserId);

        public Task<FirebaseUser> LinkWithCredentialAsync(Credential credential)
        {
            if (credential.Error != null) return FirebaseAuth.Fail(credential.Error.Value);
            if (providers.Any(p => p.ProviderId == credential.ProviderId)) return FirebaseAuth.Fail(AuthError.ProviderAlreadyLinked);
            if (FirebaseAuth.Accounts.TryGetValue(credential.Key, out var owner) && owner != this)
                return FirebaseAuth.Fail(AuthError.CredentialAlreadyInUse);
            Attach(credential);
            IsAnonymous = false;
            return Task.FromResult(this);
        }

        public Task<FirebaseUser> UnlinkAsync(string providerId)
        {
            var info = providers.FirstOrDefault(p => p.ProviderId == providerId);
            if (info == null) return FirebaseAuth.Fail(AuthError.NoSuchProvider);
            providers.Remove(info);
            FirebaseAuth.Accounts.Remove(info.Key);
            if (providerId == "phone") PhoneNumber = null;
            return Task.FromResult(this);
        }

        /// <summary>Deletes the account, so that its credentials sign in to or link with nothing.</summary>
        public Task DeleteAsync()
        {
            // Firebase also signs the deleted user out, but here CurrentUser stays set and
            // StateChanged is not raised.
            foreach (var key in FirebaseAuth.Accounts.Where(a => a.Value == this).Select(a => a.Key).ToList())
                FirebaseAuth.Accounts.Remove(key);
            return Task.CompletedTask;
        }

        internal void Attach(Credential credential)
        {
            providers.Add(new UserInfo { ProviderId = credential.ProviderId, Key = credential.Key });
            FirebaseAuth.Accounts[credential.Key] = this;
            if (credential.PhoneNumber != null) PhoneNumber = credential.PhoneNumber;
            if (credential.ProviderId == "password") Email = credential.Key.Substring("password:".Length);
        }
    }

    public sealed class FirebaseAuth
    {
        /// <summary>Test hook: when set, every anonymous sign-in gets this UserId (else a new one each call).</summary>
        public static string AnonymousUserId;

        internal static readonly Dictionary<string, FirebaseUser> Accounts = new Dictionary<string, FirebaseUser>();
        private static readonly Dictionary<FirebaseApp, FirebaseAuth> Auths = new Dictionary<FirebaseApp, FirebaseAuth>();
        private static FirebaseAuth _default;

        /// <summary>
        /// This instance is separate from every GetAuth instance, whereas Firebase's
        /// DefaultInstance is the auth of the default app.
        /// </summary>
        public static FirebaseAuth DefaultInstance => _default ??= new FirebaseAuth();

        public static FirebaseAuth GetAuth(FirebaseApp app)
        {
            if (!Auths.TryGetValue(app, out var auth)) Auths[app] = auth = new FirebaseAuth();
            return auth;
        }

        public event EventHandler StateChanged;

        public FirebaseUser CurrentUser { get; private set; }

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            // Firebase returns the anonymous user who is already signed in, but here, when
            // AnonymousUserId is not set, each call makes a new account.
            var id = AnonymousUserId ?? "anonymous:" + Guid.NewGuid().ToString("N").Substring(0, 12);
            if (!Accounts.TryGetValue(id, out var user))
                Accounts[id] = user = new FirebaseUser { UserId = id, IsAnonymous = true };
            return SetUser(user);
        }

        /// <summary>
        /// Any unknown key makes a new account, including a password one, whereas Firebase fails
        /// the sign-in for an email that has no account.
        /// </summary>
        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
        {
            if (credential.Error != null) return Fail(credential.Error.Value);
            if (!Accounts.TryGetValue(credential.Key, out var user))
            {
                user = new FirebaseUser { UserId = credential.Key };
                user.Attach(credential);
            }
            return SetUser(user);
        }

        /// <summary>Any password is accepted; the account is "password:" + email.</summary>
        public Task<FirebaseUser> SignInWithEmailAndPasswordAsync(string email, string password) =>
            SignInWithCredentialAsync(new Credential("password", "password:" + email));

        public void SignOut()
        {
            if (CurrentUser == null) return;
            CurrentUser = null;
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        private Task<FirebaseUser> SetUser(FirebaseUser user)
        {
            if (CurrentUser != user)
            {
                CurrentUser = user;
                StateChanged?.Invoke(this, EventArgs.Empty);
            }
            return Task.FromResult(user);
        }

        internal static Task<FirebaseUser> Fail(AuthError error) =>
            Task.FromException<FirebaseUser>(new FirebaseException((int) error, "Firebase stand-in: " + error));
    }

    public static class GoogleAuthProvider
    {
        public static Credential GetCredential(string idToken, string accessToken) =>
            new Credential("google.com", "google:" + idToken);
    }

    public static class FacebookAuthProvider
    {
        public static Credential GetCredential(string accessToken) =>
            new Credential("facebook.com", "facebook:" + accessToken);
    }

    public static class OAuthProvider
    {
        /// <summary>"apple.com" gives the key "apple:" + idToken.</summary>
        public static Credential GetCredential(string providerId, string idToken, string rawNonce, string accessToken) =>
            new Credential(providerId, providerId.Split('.')[0] + ":" + idToken);
    }
}
