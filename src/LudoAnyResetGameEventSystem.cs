/*
 * Announces ResetGame flag entities in the ludo context to all listeners held by
 * LudoAnyResetGameListener entities. Only the entity is passed, because the flag carries no value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnyResetGameEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyResetGameListener> _listenerBuffer;

    public LudoAnyResetGameEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyResetGameListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyResetGameListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.ResetGame);
    }

    protected override bool Filter(LudoEntity entity) {
        // isResetGame is a flag check, so an entity collected when the flag was set but cleared
        // before Execute is skipped.
        return entity.isResetGame;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Taking a snapshot of the listener list means callbacks that unsubscribe do not
                // break the inner loop.
                _listenerBuffer.AddRange(listenerEntity.ludoAnyResetGameListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyResetGame(e);
                }
            }
        }
    }
}
