/*
 * Tears down a player's panel when its Player flag is removed, as InitializeNetworkSystem does on
 * user_left. The view object is destroyed, the slot placeholder is shown again and the entity is
 * marked for destruction. When the leaving player is the local one, the scene named in the network
 * context is loaded.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Rummy
{
    public class PlayerLeaveSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public PlayerLeaveSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            SlotsManager slotsManager = SlotsManager.Instance;
            entities.ForEach(entity =>
            {
                Debug.Log("Player left..");
                Object.Destroy(entity.playerView.Value.gameObject);
                slotsManager.GetSlot(entity.slot.value).Show();
                entity.isDestroy = true;

                if (entity.isPlayerSelf)
                {
                    // Leaving as the local player exits the table by loading the configured scene.
                    SceneManager.LoadScene(_contexts.network.sceneToLoad.value);
                }
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            // Players that never got a panel are skipped, since there is nothing to remove.
            return entity.hasPlayerView;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.Player.Removed());
        }
    }
}
