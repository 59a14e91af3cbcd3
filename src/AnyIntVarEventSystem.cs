/*
 * Delivers the name and value of every IntVar component added to a network entity to the callbacks
 * on each AnyIntVarListener entity. The reactive base calls Execute only when the collector holds
 * entities that pass Filter, so frames with no new IntVar do no work here.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyIntVarEventSystem : ReactiveSystem<NetworkEntity> {

    private readonly IGroup<NetworkEntity> _listeners;
    private readonly List<NetworkEntity> _entityBuffer;
    private readonly List<IAnyIntVarListener> _listenerBuffer;

    public AnyIntVarEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnyIntVarListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnyIntVarListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.IntVar.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasIntVar;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            IntVarComponent component = e.intVar;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Clearing first keeps the previous listener entity's callbacks out of this
                // entity's pass.
                _listenerBuffer.AddRange(listenerEntity.anyIntVarListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyIntVar(e, component.name, component.value);
                }
            }
        }
    }
}
