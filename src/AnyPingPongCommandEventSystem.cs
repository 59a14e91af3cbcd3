/*
 * Relays each PingPongCommand component added in the network context to every callback stored on
 * AnyPingPongCommandListener entities. Unlike the name-and-value variable systems, it passes a
 * single Value field along with the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyPingPongCommandEventSystem : ReactiveSystem<NetworkEntity> {

    private readonly IGroup<NetworkEntity> _listeners;
    private readonly List<NetworkEntity> _entityBuffer;
    private readonly List<IAnyPingPongCommandListener> _listenerBuffer;

    public AnyPingPongCommandEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnyPingPongCommandListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnyPingPongCommandListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.PingPongCommand.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        // Rejects entities whose PingPongCommand was removed after collection, so the read below
        // finds the component.
        return entity.hasPingPongCommand;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            PingPongCommandComponent component = e.pingPongCommand;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyPingPongCommandListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Callbacks run in list order. With listener entities A and B holding two
                    // callbacks each, both of A's run before B's, in the order GetEntities
                    // returned them.
                    listener.OnAnyPingPongCommand(e, component.Value);
                }
            }
        }
    }
}
