// Stand-in for the Google Sign-In Unity plug-in: SignIn completes at once with a user whose IdToken
// is TestUser.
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
        /// <summary>Test hook: the signed-in user's IdToken.</summary>
        public static string TestUser = "google-user-1";

        private static GoogleSignIn _default;

        public static GoogleSignInConfiguration Configuration { get; set; }

        public static GoogleSignIn DefaultInstance => _default ??= new GoogleSignIn();

        public Task<GoogleSignInUser> SignIn() => Task.FromResult(new GoogleSignInUser { IdToken = TestUser });

        public void SignOut() => Debug.Log("Google stand-in: SignOut");
    }
}
