/*
 * Forwards each DoubleVar component added in the network context to all callbacks held by
 * AnyDoubleVarListener entities, together with the entity, the variable's name and its value.
 * Execute reads the component once per changed entity before visiting any listener.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyDoubleVarEventSystem : ReactiveSystem<NetworkEntity> {

    private readonly IGroup<NetworkEntity> _listeners;
    private readonly List<NetworkEntity> _entityBuffer;
    private readonly List<IAnyDoubleVarListener> _listenerBuffer;

    public AnyDoubleVarEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnyDoubleVarListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnyDoubleVarListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.DoubleVar.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasDoubleVar;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            DoubleVarComponent component = e.doubleVar;
            // Listener entities are fetched anew for each changed entity. A callback that adds the
            // listener component to another entity therefore includes that entity for the rest of
            // this run.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyDoubleVarListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDoubleVar(e, component.name, component.value);
                }
            }
        }
    }
}
