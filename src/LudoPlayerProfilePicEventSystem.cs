/*
 * Tells the listeners stored on a ludo entity that its PlayerProfilePic was added or replaced,
 * handing them the component's Value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoPlayerProfilePicEventSystem : ReactiveSystem<LudoEntity> {

    readonly List<ILudoPlayerProfilePicListener> _listenerBuffer;

    public LudoPlayerProfilePicEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listenerBuffer = new List<ILudoPlayerProfilePicListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.PlayerProfilePic);
    }

    protected override bool Filter(LudoEntity entity) {
        // Skips entities that changed picture but carry no LudoPlayerProfilePicListener, as well
        // as those whose picture was removed before Execute.
        return entity.hasPlayerProfilePic && entity.hasLudoPlayerProfilePicListener;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerProfilePic;
            _listenerBuffer.Clear();
            // Iterating over a copy lets a listener unsubscribe inside its own callback.
            _listenerBuffer.AddRange(e.ludoPlayerProfilePicListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerProfilePic(e, component.Value);
            }
        }
    }
}
