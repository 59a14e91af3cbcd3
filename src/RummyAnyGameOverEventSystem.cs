/*
 * Broadcasts rummy entities flagged GameOver to every listener on every RummyAnyGameOverListener
 * entity, passing only the flagged entity.
 */
using Entitas;
using System.Collections.Generic;

public sealed class RummyAnyGameOverEventSystem : ReactiveSystem<RummyEntity> {

    readonly IGroup<RummyEntity> _listeners;
    readonly List<RummyEntity> _entityBuffer;
    readonly List<IRummyAnyGameOverListener> _listenerBuffer;

    public RummyAnyGameOverEventSystem(Contexts contexts) : base(contexts.rummy) {
        // This cached group is kept up to date by the context, so listener entities created later
        // are picked up automatically.
        _listeners = contexts.rummy.GetGroup(RummyMatcher.RummyAnyGameOverListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IRummyAnyGameOverListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.GameOver);
    }

    protected override bool Filter(RummyEntity entity) {
        // The flag check drops entities whose GameOver flag was cleared after collection.
        return entity.isGameOver;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copied so that callbacks can unsubscribe without breaking the loop.
                _listenerBuffer.AddRange(listenerEntity.rummyAnyGameOverListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameOver(e);
                }
            }
        }
    }
}
