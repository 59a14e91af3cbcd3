/*
 * Relays HandId changes on ludo entities to every listener registered on any entity that carries
 * the LudoAnyHandIdListener component. Each call passes the changed entity and its hand id value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class LudoAnyHandIdEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyHandIdListener> _listenerBuffer;

    public LudoAnyHandIdEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyHandIdListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyHandIdListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.HandId);
    }

    protected override bool Filter(LudoEntity entity) {
        // Filters out entities whose hand id was removed after they were collected.
        return entity.hasHandId;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.handId;
            // GetEntities refills the reused buffer instead of allocating a new one. It is called
            // again for each changed entity, so listener entities added by an earlier callback are
            // included.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyHandIdListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyHandId(e, component.value);
                }
            }
        }
    }
}
