/*
 * Announces the ResetGame flag in the rummy context to every listener on RummyAnyResetGameListener
 * entities. Callbacks receive only the entity, since the flag holds no value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class RummyAnyResetGameEventSystem : ReactiveSystem<RummyEntity> {

    readonly IGroup<RummyEntity> _listeners;
    readonly List<RummyEntity> _entityBuffer;
    readonly List<IRummyAnyResetGameListener> _listenerBuffer;

    public RummyAnyResetGameEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.RummyAnyResetGameListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IRummyAnyResetGameListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        // Collects when the flag is set, not when it is cleared.
        return context.CreateCollector(RummyMatcher.ResetGame);
    }

    protected override bool Filter(RummyEntity entity) {
        return entity.isResetGame;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Each listener entity's list is copied before the calls are made, so
                // unsubscribing inside a callback leaves this loop intact.
                _listenerBuffer.AddRange(listenerEntity.rummyAnyResetGameListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyResetGame(e);
                }
            }
        }
    }
}
