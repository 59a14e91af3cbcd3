/*
 * Calls the listeners attached to a ludo entity itself whenever that entity's PlayerName is added
 * or replaced, passing them the new name value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoPlayerNameEventSystem : ReactiveSystem<LudoEntity> {

    readonly List<ILudoPlayerNameListener> _listenerBuffer;

    public LudoPlayerNameEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listenerBuffer = new List<ILudoPlayerNameListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.PlayerName);
    }

    protected override bool Filter(LudoEntity entity) {
        // Both checks are needed, so that entities with no listener component are dropped here
        // instead of reaching the listener access in Execute.
        return entity.hasPlayerName && entity.hasLudoPlayerNameListener;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerName;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.ludoPlayerNameListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerName(e, component.value);
            }
        }
    }
}
