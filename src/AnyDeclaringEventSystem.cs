/*
 * Broadcasts to the callbacks on every AnyDeclaringListener entity when a rummy entity is marked
 * Declaring. Declaring is a flag, so Filter checks isDeclaring and listeners receive only the
 * entity. With two changed entities and three callbacks, OnAnyDeclaring runs six times.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyDeclaringEventSystem : ReactiveSystem<RummyEntity> {

    private readonly IGroup<RummyEntity> _listeners;
    private readonly List<RummyEntity> _entityBuffer;
    private readonly List<IAnyDeclaringListener> _listenerBuffer;

    public AnyDeclaringEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.AnyDeclaringListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IAnyDeclaringListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.Declaring.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        return entity.isDeclaring;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Callbacks run from a copy of the component's list, so one that subscribes or
                // unsubscribes during the call does not break this loop.
                _listenerBuffer.AddRange(listenerEntity.anyDeclaringListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDeclaring(e);
                }
            }
        }
    }
}
