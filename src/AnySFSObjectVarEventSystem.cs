/*
 * Notifies all callbacks on AnySFSObjectVarListener entities when an SFSObjectVar component is
 * added to a network entity, passing the entity, the variable name and its value. Both buffers are
 * fields reused on every run, so dispatching creates no new lists.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySFSObjectVarEventSystem : ReactiveSystem<NetworkEntity> {

    private readonly IGroup<NetworkEntity> _listeners;
    private readonly List<NetworkEntity> _entityBuffer;
    private readonly List<IAnySFSObjectVarListener> _listenerBuffer;

    public AnySFSObjectVarEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnySFSObjectVarListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnySFSObjectVarListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.SFSObjectVar.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        // Skips entities that lost the component between collection and this run.
        return entity.hasSFSObjectVar;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            // Reading the component once here spares a lookup per listener.
            SFSObjectVarComponent component = e.sFSObjectVar;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anySFSObjectVarListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySFSObjectVar(e, component.name, component.value);
                }
            }
        }
    }
}
