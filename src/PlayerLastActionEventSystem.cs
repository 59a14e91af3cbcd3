/*
 * Reports changes to a rummy entity's PlayerLastAction to the listeners registered on that entity,
 * making one call per listener with the action value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class PlayerLastActionEventSystem : ReactiveSystem<RummyEntity> {

    readonly List<IPlayerLastActionListener> _listenerBuffer;

    public PlayerLastActionEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IPlayerLastActionListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.PlayerLastAction);
    }

    protected override bool Filter(RummyEntity entity) {
        // Skips entities that lack a listener or whose last action was removed after collection.
        return entity.hasPlayerLastAction && entity.hasPlayerLastActionListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerLastAction;
            _listenerBuffer.Clear();
            // Taking a snapshot of the list keeps the foreach valid if a listener unsubscribes
            // during its call.
            _listenerBuffer.AddRange(e.playerLastActionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerLastAction(e, component.value);
            }
        }
    }
}
