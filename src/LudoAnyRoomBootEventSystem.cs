/*
 * Forwards each added or replaced RoomBoot value in the ludo context to every listener on every
 * LudoAnyRoomBootListener entity. In each pass, the call count is changed entities × listener
 * entities × listeners each, so 2 × 1 × 3 gives 6 calls.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnyRoomBootEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyRoomBootListener> _listenerBuffer;

    public LudoAnyRoomBootEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyRoomBootListener);
        // Reused by each GetEntities call so that no new array is allocated on every pass.
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyRoomBootListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.RoomBoot);
    }

    protected override bool Filter(LudoEntity entity) {
        // Skips entities whose RoomBoot was removed after being collected.
        return entity.hasRoomBoot;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.roomBoot;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyRoomBootListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyRoomBoot(e, component.value);
                }
            }
        }
    }
}
