/*
 * Forwards the name and value of every SFSArrayVar component added to a network entity to the
 * callbacks of each AnySFSArrayVarListener entity. Each run goes collector, then Filter, then
 * Execute. Execute nests three loops: changed entities, then listener entities, then callbacks on
 * each listener entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySFSArrayVarEventSystem : ReactiveSystem<NetworkEntity> {

    private readonly IGroup<NetworkEntity> _listeners;
    private readonly List<NetworkEntity> _entityBuffer;
    private readonly List<IAnySFSArrayVarListener> _listenerBuffer;

    public AnySFSArrayVarEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnySFSArrayVarListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnySFSArrayVarListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.SFSArrayVar.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasSFSArrayVar;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            SFSArrayVarComponent component = e.sFSArrayVar;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // For 2 changed entities and 3 listener entities, this copy runs 6 times, once per
                // pair.
                _listenerBuffer.AddRange(listenerEntity.anySFSArrayVarListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySFSArrayVar(e, component.name, component.value);
                }
            }
        }
    }
}
