/*
 * Pushes each RoomPotAmount value added to a ludo entity to the callbacks held by every
 * AnyRoomPotAmountListener entity. The component is read once per changed entity, and each
 * listener gets that entity with its value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyRoomPotAmountEventSystem : ReactiveSystem<LudoEntity> {

    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    private readonly List<IAnyRoomPotAmountListener> _listenerBuffer;

    public AnyRoomPotAmountEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnyRoomPotAmountListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnyRoomPotAmountListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.RoomPotAmount.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasRoomPotAmount;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            RoomPotAmountComponent component = e.roomPotAmount;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The listener buffer is shared by every changed entity and every listener entity.
                // It is cleared at the start of each pass so its contents never carry over.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyRoomPotAmountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyRoomPotAmount(e, component.value);
                }
            }
        }
    }
}
