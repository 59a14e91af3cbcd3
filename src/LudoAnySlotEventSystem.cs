/*
 * Pushes Slot values of ludo entities to all subscribers. The collector tracks Slot additions and
 * replacements, and Execute sends each collected entity to the listeners stored on
 * LudoAnySlotListener entities.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnySlotEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnySlotListener> _listenerBuffer;

    public LudoAnySlotEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnySlotListener);
        _entityBuffer = new List<LudoEntity>();
        // Refilled for each listener entity, so the loop iterates a copy that callbacks cannot
        // change mid-iteration.
        _listenerBuffer = new List<ILudoAnySlotListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        // Fires when Slot is added or replaced, not when it is removed.
        return context.CreateCollector(LudoMatcher.Slot);
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasSlot;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.slot;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnySlotListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySlot(e, component.value);
                }
            }
        }
    }
}
