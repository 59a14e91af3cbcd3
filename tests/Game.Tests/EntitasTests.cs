/*
 * Checks the Entitas behaviour the game relies on, using the generated network, rummy and ludo
 * contexts. It covers reactive event systems that fire once per add or replace, groups and removal
 * collectors that follow flag changes, a primary entity index keyed by player id, and unique
 * components. Each test builds its own Contexts, so the tests share no state.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Xunit;

namespace Game.Tests
{
    /// <summary>The Entitas rules the scenes rest on, through the game's generated contexts.</summary>
    public class EntitasTests
    {
        /// <summary>
        /// Records every value the AnyUserCount event hands it, in arrival order, so a test can
        /// compare the exact sequence.
        /// </summary>
        class CountListener : IAnyUserCountListener
        {
            public readonly List<int> Seen = new List<int>();
            public void OnAnyUserCount(NetworkEntity entity, int value) => Seen.Add(value);
        }

        [Fact]
        public void ReactiveSystemSeesAddedAndReplacedComponents()
        {
            var contexts = new Contexts();
            var system = new AnyUserCountEventSystem(contexts);
            var listener = new CountListener();
            contexts.network.CreateEntity().AddAnyUserCountListener(listener);

            // Trace: setting 5 and executing delivers 5, and replacing with 7 and executing
            // delivers 7. The second Execute has nothing new collected, and removal is neither an
            // add nor a replace, so the last two calls deliver nothing and the result is [5, 7].
            contexts.network.SetUserCount(5);
            system.Execute();
            contexts.network.ReplaceUserCount(7);
            system.Execute();
            system.Execute();
            contexts.network.RemoveUserCount();
            system.Execute();

            Assert.Equal(new[] { 5, 7 }, listener.Seen);
        }

        [Fact]
        public void CollectorSeesRemovedComponentsAndGroupsFollowEntities()
        {
            var contexts = new Contexts();
            var players = contexts.rummy.GetGroup(RummyMatcher.Player);
            // Collects entities that lose the Player flag, and setting isPlayer to false counts as
            // such a removal.
            var left = contexts.rummy.CreateCollector(RummyMatcher.Player.Removed());
            var a = contexts.rummy.CreateEntity();
            a.isPlayer = true;
            var b = contexts.rummy.CreateEntity();
            b.isPlayer = true;
            Assert.Equal(2, players.GetEntities().Length);
            Assert.Empty(left.collectedEntities);

            a.isPlayer = false;
            Assert.Equal(new[] { b }, players.GetEntities());
            Assert.Equal(new[] { a }, left.collectedEntities.ToArray());
            left.ClearCollectedEntities();
            b.Destroy();
            Assert.Empty(players.GetEntities());
        }

        [Fact]
        public void PlayerIdIndexFindsOneEntityPerId()
        {
            var contexts = new Contexts();
            var entity = contexts.ludo.CreateEntity();
            entity.AddPlayerId("7");
            Assert.Same(entity, contexts.ludo.GetEntityWithPlayerId("7"));
            Assert.Null(contexts.ludo.GetEntityWithPlayerId("8"));
            // The index holds one entity per id, so a second entity adding "7" throws. Replacing
            // the id re-keys the entity, after which "7" no longer resolves.
            Assert.Throws<EntitasException>(() => contexts.ludo.CreateEntity().AddPlayerId("7"));

            entity.ReplacePlayerId("8");
            Assert.Null(contexts.ludo.GetEntityWithPlayerId("7"));
            Assert.Same(entity, contexts.ludo.GetEntityWithPlayerId("8"));
        }

        [Fact]
        public void UniqueComponentIsSetOnce()
        {
            var contexts = new Contexts();
            Assert.False(contexts.network.hasUserCount);
            var entity = contexts.network.SetUserCount(1);
            Assert.Same(entity, contexts.network.userCountEntity);
            // A unique component can be set only once, and later changes go through Replace, which
            // updates the same entity's value.
            Assert.Throws<EntitasException>(() => contexts.network.SetUserCount(2));
            contexts.network.ReplaceUserCount(3);
            Assert.Equal(3, contexts.network.userCount.Value);
        }
    }
}
