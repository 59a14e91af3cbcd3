/*
 * Runs the game as the host does, in this process, so that a test can play the user and the
 * servers: starts a scene, runs frames, waits for a condition and captures standard output.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading;
using SmartFoxServer.StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class Play
    {
        static readonly StringWriter Log = new StringWriter();

        static int _installs;

        static Play()
        {
            Console.SetOut(TextWriter.Synchronized(Log));
        }

        /// <summary>Starts over from the named scene, as a fresh install (unless keepData: the same
        /// PlayerPrefs): empty contexts, online, no profile, no stored backend answers nor recorded requests, an empty log.</summary>
        public static void Start(string scene, bool keepData = false)
        {
            if (!keepData || _installs == 0)
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",
                    Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, (++_installs).ToString()));
            PlayerLoop.Reset();
            Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
            Contexts.sharedInstance = new Contexts();
            NetworkEntityService.Singleton.Initialize(Contexts.sharedInstance, false);
            Host.Player.Backend.ClearResponses();
            Host.Player.SmartFox.ExtensionRequests.Clear();
            foreach (var field in typeof(ProfileData).GetFields(BindingFlags.Public | BindingFlags.Static))
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            lock (Log) Log.GetStringBuilder().Clear();
            Host.Player.Start(scene);
            Frames(5);
        }

        /// <summary>Taps a guest login with this id on a new Login scene. No frame runs after the tap,
        /// so the backend answers a test stores next are there when the game asks.</summary>
        public static void LoginAsGuest(string id)
        {
            Firebase.Auth.FirebaseAuth.AnonymousUserId = id;
            Start("Login");
            Run("type LoginInputController.guestNameInputField Sam");
            Run("click LoginInputController.OnLoginWithAnonymousClick");
        }

        /// <summary>Logs in as a guest the backend knows and waits for the scene the server sends it to.</summary>
        public static ServerUser LoginToDashboard(string id, string scene = "Dashboard")
        {
            Host.Player.Backend.AddUser("token-" + id);
            LoginAsGuest(id);
            Until(() => SceneManager.GetActiveScene().name == scene, scene);
            return Host.Player.SmartFox.GetUser("token-" + id);
        }

        /// <summary>The form of the last request to the backend whose path ends with this one.</summary>
        public static System.Collections.Generic.Dictionary<string, string> LastForm(string path)
        {
            lock (Host.Player.Backend.Requests) return Host.Player.Backend.Requests.Last(r => r.Path.EndsWith(path)).Form;
        }

        public static bool Shows(string text) => Host.Commands.ActiveTexts().Any(t => t.EndsWith(": " + text));

        public static void Frames(int count)
        {
            for (var i = 0; i < count; i++) PlayerLoop.RunFrame();
        }

        /// <summary>Runs frames until the condition holds; fails after ten seconds.</summary>
        public static void Until(Func<bool> condition, string what)
        {
            var end = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "timed out waiting for " + what + "\n" + Output);
                PlayerLoop.RunFrame();
                Thread.Sleep(5);
            }
        }

        public static string Output
        {
            get { lock (Log) return Log.ToString(); }
        }

        public static void Run(string line) => Host.Commands.Run(line, Console.Out);
    }
}
