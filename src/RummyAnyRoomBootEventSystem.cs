/*
 * Forwards the RoomBoot values of rummy entities to every listener held by
 * RummyAnyRoomBootListener entities whenever the component is added or replaced.
 */
using Entitas;
using System.Collections.Generic;

public sealed class RummyAnyRoomBootEventSystem : ReactiveSystem<RummyEntity> {

    readonly IGroup<RummyEntity> _listeners;
    readonly List<RummyEntity> _entityBuffer;
    readonly List<IRummyAnyRoomBootListener> _listenerBuffer;

    public RummyAnyRoomBootEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.RummyAnyRoomBootListener);
        // A reused buffer filled by GetEntities, so that no new array is created on each pass.
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IRummyAnyRoomBootListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.RoomBoot);
    }

    protected override bool Filter(RummyEntity entity) {
        // Rechecks that the component is present, because RoomBoot may be removed between
        // collection and Execute.
        return entity.hasRoomBoot;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            var component = e.roomBoot;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The list is copied first, so a callback that changes subscriptions cannot alter
                // it during iteration.
                _listenerBuffer.AddRange(listenerEntity.rummyAnyRoomBootListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyRoomBoot(e, component.value);
                }
            }
        }
    }
}
