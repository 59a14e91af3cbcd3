/*
 * Signals the listeners on a rummy entity when its PlayerPack flag is set. The flag has no value,
 * so only the entity is passed.
 */
using Entitas;
using System.Collections.Generic;

public sealed class PlayerPackEventSystem : ReactiveSystem<RummyEntity> {

    readonly List<IPlayerPackListener> _listenerBuffer;

    public PlayerPackEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IPlayerPackListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.PlayerPack);
    }

    protected override bool Filter(RummyEntity entity) {
        // isPlayerPack is a flag test, so an entity whose flag was cleared before Execute is
        // ignored, as is one with no listener component.
        return entity.isPlayerPack && entity.hasPlayerPackListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.playerPackListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerPack(e);
            }
        }
    }
}
