/*
 * On teardown, destroys the network entities that hold any of the listed listener components. It
 * then destroys all rummy entities and resets the rummy context's creation index, component pools
 * and context state.
 */
using Entitas;

namespace Rummy
{
    public class TearDownSystem : ITearDownSystem
    {
        private readonly Contexts _contexts;
        private readonly IGroup<NetworkEntity> _listners;

        public TearDownSystem(Contexts contexts)
        {
            _contexts = contexts;
            
            _listners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(NetworkMatcher.AnyIntVarListener,
                NetworkMatcher.AnyDoubleVarListener,
                NetworkMatcher.AnySFSArrayVarListener,
                NetworkMatcher.AnySFSObjectVarListener,
                NetworkMatcher.AnyPingPongCommandListener));
        }

        public void TearDown()
        {
            // GetEntities takes a snapshot, so destroying entities inside the loop does not change
            // the group being iterated.
            foreach (var listner in _listners.GetEntities())
            {
                listner.Destroy();
            }
            _contexts.rummy.DestroyAllEntities();
            _contexts.rummy.ResetCreationIndex();
            _contexts.rummy.ClearComponentPools();
            _contexts.rummy.Reset();
        }
    }
}
