/*
 * Reacts to a leave-room command entity in the network context by loading the scene named in the
 * context's sceneToLoad component.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine.SceneManagement;

namespace Offline
{
    public class LeaveRoomSystem : ReactiveSystem<NetworkEntity>
    {
        private readonly Contexts _contexts;

        public LeaveRoomSystem(Contexts contexts) : base(contexts.network)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<NetworkEntity> entities)
        {
            // Loads the scene once per collected entity; the scene name comes from the
            // context-level component, not from the entity.
            entities.ForEach(entity => { SceneManager.LoadScene(_contexts.network.sceneToLoad.value); });
        }

        protected override bool Filter(NetworkEntity entity)
        {
            return entity.isLeaveRoomCommand;
        }

        protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context)
        {
            return context.CreateCollector(NetworkMatcher.AllOf(NetworkMatcher.LeaveRoomCommand));
        }
    }
}
