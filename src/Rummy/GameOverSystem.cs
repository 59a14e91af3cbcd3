/*
 * When an entity flagged GameOver is collected, clears PlayerTurn on every entity in the Player
 * group, so no one keeps the turn after the game ends. NotificationSystem creates such an entity
 * for every Result state.
 */
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    public class GameOverSystem : ReactiveSystem<RummyEntity>
    {
        private readonly IGroup<RummyEntity> _players;

        public GameOverSystem(Contexts contexts) : base(contexts.rummy)
        {
            _players = contexts.rummy.GetGroup(RummyMatcher.Player);
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // The loop runs once per collected game-over entity; clearing a flag that is
                // already false changes nothing.
                foreach (RummyEntity player in _players)
                {
                    player.isPlayerTurn = false;
                }
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.isGameOver;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AllOf(RummyMatcher.GameOver));
        }
    }
}
