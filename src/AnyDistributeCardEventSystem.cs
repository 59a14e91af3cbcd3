/*
 * Informs all AnyDistributeCardListener callbacks each time a rummy entity gets the DistributeCard
 * flag. The trigger collects only on addition, so an entity that keeps the flag is not reported
 * again each frame.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyDistributeCardEventSystem : ReactiveSystem<RummyEntity> {

    private readonly IGroup<RummyEntity> _listeners;
    private readonly List<RummyEntity> _entityBuffer;
    private readonly List<IAnyDistributeCardListener> _listenerBuffer;

    public AnyDistributeCardEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.AnyDistributeCardListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IAnyDistributeCardListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.DistributeCard.Added());
    }

    /// <summary>
    /// The entity may have lost the flag between collection and execution, and such entities are
    /// skipped.
    /// </summary>
    protected override bool Filter(RummyEntity entity) {
        return entity.isDistributeCard;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The list is copied again for every changed entity, so changes made by earlier
                // callbacks show up for the next one.
                _listenerBuffer.AddRange(listenerEntity.anyDistributeCardListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDistributeCard(e);
                }
            }
        }
    }
}
