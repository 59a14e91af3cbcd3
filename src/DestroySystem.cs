/*
 * Destroys every entity flagged Destroy in the network, login, ludo and rummy contexts, gathering
 * them through one collector per context and handling them together in a single reactive system.
 */
using System.Collections.Generic;
using Entitas;

public class DestroySystem : MultiReactiveSystem<IDestroyEntity, Contexts>
{
    public DestroySystem(Contexts contexts) : base(contexts)
    {
    }

    protected override void Execute(List<IDestroyEntity> entities)
    {
        foreach (var e in entities)
        {
            e.Destroy();
        }
    }

    protected override bool Filter(IDestroyEntity entity)
    {
        // Re-checks the flag, since it may have been removed after collection.
        return entity.isDestroy;
    }

    protected override ICollector[] GetTrigger(Contexts contexts)
    {
        return new ICollector[]
        {
            contexts.network.CreateCollector(NetworkMatcher.Destroy),
            contexts.login.CreateCollector(LoginMatcher.Destroy),
            contexts.ludo.CreateCollector(LudoMatcher.Destroy),
            contexts.rummy.CreateCollector(RummyMatcher.Destroy)
        };
    }
}
