/*
 * Sends a rummy entity's PlayerPoints Value to that entity's own listeners each time the component
 * is added or replaced.
 */
using Entitas;
using System.Collections.Generic;

public sealed class PlayerPointsEventSystem : ReactiveSystem<RummyEntity> {

    readonly List<IPlayerPointsListener> _listenerBuffer;

    public PlayerPointsEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IPlayerPointsListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.PlayerPoints);
    }

    protected override bool Filter(RummyEntity entity) {
        // Leaves out entities that lack either the points component or the listener component.
        return entity.hasPlayerPoints && entity.hasPlayerPointsListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerPoints;
            _listenerBuffer.Clear();
            // Listeners are copied so that one can remove itself mid-loop without invalidating the
            // iteration.
            _listenerBuffer.AddRange(e.playerPointsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerPoints(e, component.Value);
            }
        }
    }
}
