/*
 * Reports each UserCount component added in the network context to the callbacks on every
 * AnyUserCountListener entity, passing the entity and the component's Value. If no entity carries
 * the listener component, the group is empty and the collected entities are consumed without any
 * callback.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyUserCountEventSystem : ReactiveSystem<NetworkEntity> {

    private readonly IGroup<NetworkEntity> _listeners;
    private readonly List<NetworkEntity> _entityBuffer;
    private readonly List<IAnyUserCountListener> _listenerBuffer;

    public AnyUserCountEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnyUserCountListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnyUserCountListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.UserCount.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasUserCount;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            UserCountComponent component = e.userCount;
            // Passing the buffer avoids a fresh array from the group for each changed entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUserCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyUserCount(e, component.Value);
                }
            }
        }
    }
}
