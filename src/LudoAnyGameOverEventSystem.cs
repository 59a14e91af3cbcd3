/*
 * Notifies every callback on LudoAnyGameOverListener entities when a ludo entity gets the GameOver
 * flag, and listeners receive only that entity. Execute walks changed entities, then listener
 * entities, then each listener entity's callbacks. All listeners therefore hear about one GameOver
 * entity before the next is handled.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyGameOverEventSystem : ReactiveSystem<LudoEntity> {

    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    private readonly List<ILudoAnyGameOverListener> _listenerBuffer;

    public LudoAnyGameOverEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyGameOverListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyGameOverListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.GameOver.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.isGameOver;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // A copy is taken so callbacks may change their own listener list during
                // OnAnyGameOver.
                _listenerBuffer.AddRange(listenerEntity.ludoAnyGameOverListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameOver(e);
                }
            }
        }
    }
}
