/*
 * On teardown, destroys the network listener entities and then empties and resets the ludo
 * context.
 */
using Entitas;

namespace Ludo
{
    public class TearDownSystem : ITearDownSystem
    {
        private readonly Contexts _contexts;
        private readonly IGroup<NetworkEntity> _listners;

        public TearDownSystem(Contexts contexts)
        {
            _contexts = contexts;
            _listners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(
                NetworkMatcher.AnyIntVarListener,
                NetworkMatcher.AnyDoubleVarListener,
                NetworkMatcher.AnySFSArrayVarListener,
                NetworkMatcher.AnySFSObjectVarListener,
                NetworkMatcher.AnyPingPongCommandListener
                ));
        }

        public void TearDown()
        {
            // GetEntities returns an array, so destroying entities, which removes them from the
            // group, does not disturb this loop.
            foreach (var entity  in _listners.GetEntities())
            {
                entity.Destroy();    
            }
            // Entities are destroyed before the creation index and component pools are reset, so
            // no live entity still holds pooled components when the pools are cleared.
            _contexts.ludo.DestroyAllEntities();
            _contexts.ludo.ResetCreationIndex();
            _contexts.ludo.ClearComponentPools();
            _contexts.ludo.Reset();
        }
    }
}
