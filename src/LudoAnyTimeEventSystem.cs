/*
 * Delivers Time changes on ludo entities to all listeners on LudoAnyTimeListener entities. When no
 * such entities exist, the inner loop is empty and the changes are dropped rather than queued.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnyTimeEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyTimeListener> _listenerBuffer;

    public LudoAnyTimeEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyTimeListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyTimeListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        // Collects entities when Time is added or replaced, and the collector is cleared after
        // each Execute.
        return context.CreateCollector(LudoMatcher.Time);
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasTime;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.time;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Cleared and refilled for each listener entity, so only that entity's listeners
                // are called.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyTimeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTime(e, component.value);
                }
            }
        }
    }
}
