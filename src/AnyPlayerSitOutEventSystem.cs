/*
 * Announces each rummy entity newly flagged PlayerSitOut to all AnyPlayerSitOutListener callbacks.
 * The flag carries no value, so listeners receive only the entity and read any other state from
 * it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyPlayerSitOutEventSystem : ReactiveSystem<RummyEntity> {

    private readonly IGroup<RummyEntity> _listeners;
    private readonly List<RummyEntity> _entityBuffer;
    private readonly List<IAnyPlayerSitOutListener> _listenerBuffer;

    public AnyPlayerSitOutEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.AnyPlayerSitOutListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IAnyPlayerSitOutListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.PlayerSitOut.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        // Checking the flag again drops entities that were unflagged after collection.
        return entity.isPlayerSitOut;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The copy protects this loop from callbacks that change the listener list, such
                // as one that removes itself after a single notification.
                _listenerBuffer.AddRange(listenerEntity.anyPlayerSitOutListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyPlayerSitOut(e);
                }
            }
        }
    }
}
