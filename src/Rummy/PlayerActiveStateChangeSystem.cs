/*
 * On every Execute, sets each viewed player's panel opacity from isPlayerActive: full when active,
 * 0.4 otherwise. The dimming therefore always follows the flag without needing a reactive trigger.
 */
using Entitas;

namespace Rummy
{
    public class PlayerActiveStateChangeSystem : IExecuteSystem
    {
        private readonly IGroup<RummyEntity> _players;

        public PlayerActiveStateChangeSystem(Contexts contexts)
        {
            _players = contexts.rummy.GetGroup(RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerView));
        }

        public void Execute()
        {
            foreach (RummyEntity entity in _players)
            {
                entity.playerView.Value.SetViewActive(entity.isPlayerActive);
            }
        }
    }
}
