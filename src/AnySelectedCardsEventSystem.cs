/*
 * Sends every SelectedCards component added to a rummy entity, along with the entity, to the
 * callbacks held by AnySelectedCardsListener entities. The component type sits in the Rummy
 * namespace, which is why it is written qualified below while the entity accessor is plain.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySelectedCardsEventSystem : ReactiveSystem<RummyEntity> {

    private readonly IGroup<RummyEntity> _listeners;
    private readonly List<RummyEntity> _entityBuffer;
    private readonly List<IAnySelectedCardsListener> _listenerBuffer;

    public AnySelectedCardsEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.AnySelectedCardsListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IAnySelectedCardsListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.SelectedCards.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        // Entities that were collected and then stripped of SelectedCards before execution are
        // dropped here.
        return entity.hasSelectedCards;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            Rummy.SelectedCardsComponent component = e.selectedCards;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Cleared before filling so this pass holds only the current listener entity's
                // callbacks.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anySelectedCardsListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySelectedCards(e, component.Value);
                }
            }
        }
    }
}
