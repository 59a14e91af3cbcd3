/*
 * On teardown, destroys every network entity that holds any of the five listener components.
 */
using Entitas;

internal class DashboardTearDownSystem : ITearDownSystem
{
    private Contexts _contexts;
    private readonly IGroup<NetworkEntity> _listners;

    public DashboardTearDownSystem(Contexts contexts)
    {
        _contexts = contexts;
        // Built once in the constructor; the group updates as matching entities are added or
        // removed.
        _listners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(NetworkMatcher.AnyIntVarListener,
            NetworkMatcher.AnyDoubleVarListener,
            NetworkMatcher.AnySFSArrayVarListener,
            NetworkMatcher.AnySFSObjectVarListener,
            NetworkMatcher.AnyPingPongCommandListener
            ));
    }

    public void TearDown()
    {
        // GetEntities gives an array, so destroying entities (which leaves the group) does not
        // disturb the loop.
        foreach (var item in _listners.GetEntities())
        {
            item.Destroy();
        }
    }
}
