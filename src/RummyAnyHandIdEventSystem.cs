/*
 * Relays HandId additions and replacements in the rummy context to all listeners stored on
 * RummyAnyHandIdListener entities, passing the entity and its hand id value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class RummyAnyHandIdEventSystem : ReactiveSystem<RummyEntity> {

    readonly IGroup<RummyEntity> _listeners;
    readonly List<RummyEntity> _entityBuffer;
    readonly List<IRummyAnyHandIdListener> _listenerBuffer;

    public RummyAnyHandIdEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.RummyAnyHandIdListener);
        _entityBuffer = new List<RummyEntity>();
        // Holds a copy of one listener entity's list at a time and is reused across passes to
        // avoid allocation.
        _listenerBuffer = new List<IRummyAnyHandIdListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.HandId);
    }

    protected override bool Filter(RummyEntity entity) {
        return entity.hasHandId;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            var component = e.handId;
            // Because the group is read again here, listener entities added by a callback for an
            // earlier changed entity are included for later ones.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.rummyAnyHandIdListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyHandId(e, component.value);
                }
            }
        }
    }
}
