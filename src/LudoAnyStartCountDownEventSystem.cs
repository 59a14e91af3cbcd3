/*
 * Notifies every StartCountDown subscriber in the ludo context when any entity's StartCountDown
 * component is added or replaced, passing that entity and its value. Listener entities come from a
 * cached group. Both per-pass lists are kept as fields so they are not allocated again each frame.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnyStartCountDownEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyStartCountDownListener> _listenerBuffer;

    public LudoAnyStartCountDownEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyStartCountDownListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyStartCountDownListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.StartCountDown);
    }

    protected override bool Filter(LudoEntity entity) {
        // Guards against the component being removed between collection and this pass.
        return entity.hasStartCountDown;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.startCountDown;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The list is copied first, because a listener that removes itself would otherwise
                // change the list during the foreach.
                _listenerBuffer.AddRange(listenerEntity.ludoAnyStartCountDownListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStartCountDown(e, component.value);
                }
            }
        }
    }
}
