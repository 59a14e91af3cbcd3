// Stand-in for the Google Sign-In Unity plug-in: SignIn completes at once with a user whose IdToken
// is TestUser, or is canceled or faulted when a test sets TestCancel or TestFail.
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Google
{
    public class GoogleSignInConfiguration
    {
        public bool RequestEmail;
        public bool RequestIdToken;
        public string WebClientId;
    }

    public class GoogleSignInUser
    {
        public string IdToken { get; internal set; }
    }

    public class GoogleSignIn
    {
        /// <summary>Test hooks: the signed-in user's IdToken; cancel or fail the next sign-ins.</summary>
        public static string TestUser = "google-user-1";
        public static bool TestCancel;
        public static bool TestFail;

        private static GoogleSignIn _default;

        public static GoogleSignInConfiguration Configuration { get; set; }

        public static GoogleSignIn DefaultInstance => _default ??= new GoogleSignIn();

        public Task<GoogleSignInUser> SignIn()
        {
            if (TestCancel) return Task.FromCanceled<GoogleSignInUser>(new CancellationToken(true));
            if (TestFail) return Task.FromException<GoogleSignInUser>(new Exception("Google stand-in: sign-in failed"));
            return Task.FromResult(new GoogleSignInUser { IdToken = TestUser });
        }

        public void SignOut() => Debug.Log("Google stand-in: SignOut");
    }
}
