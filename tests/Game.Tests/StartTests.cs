/*
 * Tests that starting Login activates that scene, logs initialization, shows the version text,
 * runs systems that clear destroy-flagged network entities each frame, and that the exit button
 * requests a quit.
 */
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBringsUpLoginAndItsSystemsRunEveryFrame()
        {
            Play.Start("Login");
            Assert.Equal("Login", SceneManager.GetActiveScene().name);
            Assert.Contains("Initialize..", Play.Output);
            Assert.Contains("Version: v" + Application.version, Host.Commands.ActiveTexts());

            var entity = Contexts.sharedInstance.network.CreateEntity();
            entity.isDestroy = true;
            // A single frame must be enough to remove the flagged entity from the Destroy group.
            Play.Frames(1);
            Assert.Empty(Contexts.sharedInstance.network.GetGroup(NetworkMatcher.Destroy).GetEntities());
        }

        [Fact]
        public void ExitGameQuits()
        {
            Play.Start("Login");
            Play.Run("click LoginInputController.ExitGame");
            Assert.True(PlayerLoop.QuitRequested);
        }
    }
}
