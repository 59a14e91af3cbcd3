/*
 * Broadcasts game-state changes in the ludo context. A collector gathers entities whose GameState
 * component was added or replaced, and Execute passes each one's value to every listener held by
 * any entity in the listener group.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnyGameStateEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyGameStateListener> _listenerBuffer;

    public LudoAnyGameStateEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyGameStateListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyGameStateListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.GameState);
    }

    protected override bool Filter(LudoEntity entity) {
        // Rechecks the component, because it may have been removed between collection and Execute.
        return entity.hasGameState;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.gameState;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the listeners lets a callback add or remove listeners without altering
                // the list being iterated.
                _listenerBuffer.AddRange(listenerEntity.ludoAnyGameStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameState(e, component.value);
                }
            }
        }
    }
}
