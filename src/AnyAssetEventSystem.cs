/*
 * Tells every callback held by entities in the AnyAssetListener group when a ludo entity gains an
 * Asset component. The collector gathers such entities, and Filter drops any that lost Asset
 * before the system runs. Execute then hands each remaining entity and its asset value to each
 * listener in turn.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyAssetEventSystem : ReactiveSystem<LudoEntity> {

    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    private readonly List<IAnyAssetListener> _listenerBuffer;

    public AnyAssetEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnyAssetListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnyAssetListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.Asset.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasAsset;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            AssetComponent component = e.asset;
            // GetEntities refills the reused buffer with the current listener entities, so no new
            // list is allocated for each changed entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyAssetListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyAsset(e, component.value);
                }
            }
        }
    }
}
