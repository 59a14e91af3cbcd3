/*
 * Passes each rummy entity's new PlayerCards value to the listeners held on that same entity
 * whenever the component is added or replaced.
 */
using Entitas;
using System.Collections.Generic;

public sealed class PlayerCardsEventSystem : ReactiveSystem<RummyEntity> {

    readonly List<IPlayerCardsListener> _listenerBuffer;

    public PlayerCardsEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IPlayerCardsListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.PlayerCards);
    }

    protected override bool Filter(RummyEntity entity) {
        // Requires both the cards component and a listener component, since without listeners
        // there is nobody to call.
        return entity.hasPlayerCards && entity.hasPlayerCardsListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerCards;
            _listenerBuffer.Clear();
            // Uses a copy of the listener list, so subscription changes made inside a callback do
            // not disturb this loop.
            _listenerBuffer.AddRange(e.playerCardsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerCards(e, component.value);
            }
        }
    }
}
