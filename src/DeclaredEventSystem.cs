/*
 * Calls the Declared callbacks stored on the same rummy entity that gets the Declared flag, not on
 * separate listener entities. Filter requires both the flag and a DeclaredListener component, so a
 * flagged entity with no listeners is ignored.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DeclaredEventSystem : ReactiveSystem<RummyEntity> {

    private readonly List<IDeclaredListener> _listenerBuffer;

    public DeclaredEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IDeclaredListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.Declared.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        return entity.isDeclared && entity.hasDeclaredListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            // Copied so a callback can unsubscribe itself mid-loop.
            _listenerBuffer.AddRange(e.declaredListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnDeclared(e);
            }
        }
    }
}
