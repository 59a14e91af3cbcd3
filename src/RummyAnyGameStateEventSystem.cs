/*
 * Broadcasts GameState changes in the rummy context. For each entity whose GameState was added or
 * replaced, every listener on every RummyAnyGameStateListener entity receives the entity and its
 * value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class RummyAnyGameStateEventSystem : ReactiveSystem<RummyEntity> {

    readonly IGroup<RummyEntity> _listeners;
    readonly List<RummyEntity> _entityBuffer;
    readonly List<IRummyAnyGameStateListener> _listenerBuffer;

    public RummyAnyGameStateEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.RummyAnyGameStateListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IRummyAnyGameStateListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.GameState);
    }

    protected override bool Filter(RummyEntity entity) {
        // Skips entities whose GameState was removed before Execute.
        return entity.hasGameState;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            var component = e.gameState;
            // Group contents are copied into the reused buffer once per changed entity. For
            // example, 3 changed entities and 2 listener entities holding 1 listener each result
            // in 6 callbacks.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.rummyAnyGameStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameState(e, component.value);
                }
            }
        }
    }
}
