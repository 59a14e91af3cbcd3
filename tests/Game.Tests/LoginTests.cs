/*
 * Drives the login scenes end to end through Play and the Host's backend and SmartFox server. It
 * covers guest, phone and provider logins, sign-up, the version, maintenance and remote-config
 * gates, a lost server and a rejoin. Known users are registered on the backend under a token built
 * as "token-" plus the login id, and a guest with no such record stops at sign-up instead of the
 * Dashboard. Tests that change shared settings (the platform, remote values, server callbacks,
 * whether the server runs) set them back afterwards.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Firebase.RemoteConfig;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// Read fresh on each access, so polling conditions see scene changes.
        /// </summary>
        static string Scene => SceneManager.GetActiveScene().name;

        /// <summary>
        /// Starts a guest login. When appVersion is given, the backend's "app_version" response is
        /// set to it; otherwise the existing response stays.
        /// </summary>
        static void LoginAsGuest(string userId, string appVersion = null)
        {
            Play.LoginAsGuest(userId);
            if (appVersion != null) Host.Player.Backend.SetResponse("app_version", appVersion);
        }

        /// <summary>
        /// Polls until the Dashboard scene is active; the text names what is awaited.
        /// </summary>
        static void WaitForDashboard() => Play.Until(() => Scene == "Dashboard", "the Dashboard");

        [Fact]
        public void GuestLoginOpensSignUpForANewUserAndTheDashboardForAKnownOne()
        {
            LoginAsGuest("guest-new");
            // With no backend user for this id, the flow stops at the sign-up panel.
            Play.Until(() => Host.Commands.Active<SignUPController>().Any(), "the sign-up panel");
            Assert.NotEqual("Dashboard", Scene);

            // Registering the token first lets the same guest flow reach the Dashboard, after
            // which both the auth key and the SmartFox user carry that token.
            Host.Player.Backend.AddUser("token-guest-known");
            LoginAsGuest("guest-known");
            WaitForDashboard();
            Assert.Equal("token-guest-known", GameDefaults.AUTH_KEY);
            Assert.Equal("18000000000", GameDefaults.TOLLFREENO);
            Assert.Equal("token-guest-known", Host.Player.SmartFox.GetUser("token-guest-known").Token);
        }

        [Fact]
        public void PhoneLoginNeedsTheDisclaimersAndTheLoggedCode()
        {
            Play.Start("Login");
            Play.Run("click LoginManager.onloginWithPhoneClick");
            // Without both disclaimer toggles on, the phone button only shows this message and
            // opens no phone panel.
            Assert.True(Play.Shows("Please Select Disclaimer"));
            Assert.Empty(Host.Commands.Active<LoginWithPhoneNumber>());

            // Restarting the scene gives a fresh LoginManager whose toggles are then set.
            Play.Start("Login");
            Host.Commands.Active<LoginManager>()[0].toggle1.isOn = true;
            Host.Commands.Active<LoginManager>()[0].toggle2.isOn = true;
            Play.Run("click LoginManager.onloginWithPhoneClick");
            Play.Run("type LoginWithPhoneNumber.PhoneNumberInput 9876500001");
            Play.Run("click LoginWithPhoneNumber.OnLoginClick");
            // The verification code is read from the logged output; the pattern allows an optional
            // space after +91 and captures the six digits.
            var code = Regex.Match(Play.Output, @"code for \+91 ?9876500001 is (\d{6})").Groups[1].Value;
            // Types a code sure to differ from the real one: 000000, or 111111 when the real code
            // is 000000.
            Play.Run("type SmsVerification.codeInput " + (code == "000000" ? "111111" : "000000"));
            Play.Run("click SmsVerification.OnCodeSubmit");
            Play.Until(() => Play.Shows("Invalid OTP"), "the wrong code refused");

            // The user is registered only now, so the correct code leads to the Dashboard rather
            // than to sign-up.
            Host.Player.Backend.AddUser("token-phone:+919876500001");
            Play.Run("type SmsVerification.codeInput " + code);
            Play.Run("click SmsVerification.OnCodeSubmit");
            WaitForDashboard();
        }

        [Theory]
        [InlineData("OnLoginWithGoogleClick", "token-google:google-user-1")]
        [InlineData("OnLoginWithFacebookClick", "token-facebook:facebook-user-1")]
        [InlineData("OnLoginWithAppleClick", "token-apple:apple-user-1")]
        public void ProviderLoginReachesTheDashboard(string handler, string token)
        {
            // Set so the Apple button can be used, and set back at the end of the test.
            AppleAuth.AppleAuthManager.IsCurrentPlatformSupported = true;
            Host.Player.Backend.AddUser(token);
            Play.Start("Login");
            Host.Commands.Active<LoginInputController>()[0].toggle1.isOn = true;
            Host.Commands.Active<LoginInputController>()[0].toggle2.isOn = true;
            Play.Run("click LoginInputController." + handler);
            WaitForDashboard();
            AppleAuth.AppleAuthManager.IsCurrentPlatformSupported = false;
        }

        [Fact]
        public void SignUpSendsTheFormThenLogsIn()
        {
            LoginAsGuest("guest-signup");
            Play.Until(() => Host.Commands.Active<SignUPController>().Any(), "the sign-up panel");
            Play.Run("type SignUPController.inpsignname Samuel");
            Play.Run("type SignUPController.inpsignusername Sam");
            Play.Run("type SignUPController.inpsignnemail sam@example.com");
            Play.Run("type SignUPController.inpmobile 9876500002");
            Play.Run("click SignUPController.Action_SignUp");
            Assert.True(Play.Shows("Please Select T&C"));

            Host.Commands.Active<SignUPController>()[0].tglSinupT_C.isOn = true;
            Play.Run("click SignUPController.Action_SignUp");
            WaitForDashboard();
            // The backend keeps the submitted form under the guest's token, so its fields can be
            // checked.
            var form = Host.Player.Backend.GetUser("token-guest-signup");
            Assert.Equal("sam@example.com", form["email"]);
            Assert.Equal(("Sam", "Samuel"), (form["username"], form["name"]));
        }

        [Fact]
        public void VersionAndMaintenanceGates()
        {
            // Raising the Android version code in the response from 1 to 2 opens the update panel.
            LoginAsGuest("guest-update", AppVersion("\"version_code_android\":1", "\"version_code_android\":2"));
            Play.Until(() => Host.Commands.Active<LoginManager>()[0].VersionUI.activeSelf, "the update panel");

            // Switching undermaintenance to Y and filling in the note makes the note text appear.
            LoginAsGuest("guest-maintenance", AppVersion("\"undermaintenance\":\"N\"", "\"undermaintenance\":\"Y\"")
                .Replace("\"note\":\"\"", "\"note\":\"Back at noon\""));
            Play.Until(() => Play.Shows("Back at noon"), "the maintenance note");

            // Remote values are set before the Login scene starts, and cleared afterwards so later
            // tests see none.
            FirebaseRemoteConfig.RemoteValues["latest_release"] = "9.0.0";
            FirebaseRemoteConfig.RemoteValues["update_message"] = "Please update";
            FirebaseRemoteConfig.RemoteValues["in_maintenance"] = "true";
            FirebaseRemoteConfig.RemoteValues["maintenance_desc"] = "Down for work";
            Play.Start("Login");
            Play.Until(() => Play.Shows("Please update") && Play.Shows("Down for work"), "the remote config dialogs");
            FirebaseRemoteConfig.RemoteValues.Clear();

            Host.Player.Backend.AddUser("token-guest-old");
            // The server refuses the next login with code 201, and the client answers with the
            // update dialog instead of the verifying message.
            Host.Player.SmartFox.RefuseNextLogin(201);
            LoginAsGuest("guest-old");
            Play.Until(() => Play.Shows("Install the latest version.."), "the update dialog");
            Assert.True(Play.Shows("Download latest version to play the game!!"));
            Assert.False(Play.Shows("Verifying user with server.."));

            // An iPhone is held back by the iOS version code only.
            Application.platform = RuntimePlatform.IPhonePlayer;
            // The same version bump that opens the update panel on Android lets the iPhone through
            // to the Dashboard; the finally block restores the Linux platform.
            try
            {
                Host.Player.Backend.AddUser("token-guest-ios");
                LoginAsGuest("guest-ios", AppVersion("\"version_code_android\":1", "\"version_code_android\":2"));
                WaitForDashboard();
            }
            finally
            {
                Application.platform = RuntimePlatform.LinuxPlayer;
            }
        }

        static string AppVersion(string field, string value)
        {
            // Plain string replacement on the default JSON: every match is replaced, and a field
            // that does not match leaves the JSON unchanged.
            return Backend.BackendServer.DefaultAppVersionJson.Replace(field, value);
        }

        [Fact]
        public void NoServerShowsTheErrorToast()
        {
            Host.Player.Backend.AddUser("token-guest-offline");
            Play.Start("Login");
            // The server is stopped after the scene is up, so only the login attempt finds no
            // server. The finally block restarts it on the same host and port for later tests.
            Host.Player.SmartFox.Stop();
            try
            {
                LoginAsGuest("guest-offline");
                Play.Until(() => Play.Shows("Error when connecting with server.."), "the error toast");
            }
            finally
            {
                Host.Player.SmartFox.Start(Host.Player.SmartFox.Host, Host.Player.SmartFox.Port);
            }
        }

        [Fact]
        public void RejoinLoadsLudo()
        {
            Host.Player.Backend.AddUser("token-guest-rejoin");
            var server = Host.Player.SmartFox;
            // Every room join is answered with rejoined = true, which sends the client to Ludo;
            // the callback is cleared in the finally block.
            server.RoomJoinedParams = user =>
            {
                var answer = new SFSObject();
                answer.PutBool("rejoined", true);
                return answer;
            };
            try
            {
                LoginAsGuest("guest-rejoin");
                Play.Until(() => Scene == "Ludo", "the Ludo scene");
            }
            finally
            {
                server.RoomJoinedParams = null;
            }
        }
    }
}
