// Replacement for Entitas' systems: the system interfaces, reactive and multi-reactive systems fed
// by collectors, and Systems, which runs its children phase by phase in the order they were added.
using System.Collections.Generic;

namespace Entitas
{
    public interface ISystem { }

    public interface IInitializeSystem : ISystem { void Initialize(); }

    public interface IExecuteSystem : ISystem { void Execute(); }

    public interface ICleanupSystem : ISystem { void Cleanup(); }

    public interface ITearDownSystem : ISystem { void TearDown(); }

    /// <summary>
    /// Entitas' IReactiveSystem also declares Activate, but this stub has none, so nothing can
    /// start again a collector that Deactivate has stopped.
    /// </summary>
    public interface IReactiveSystem : IExecuteSystem
    {
        void Deactivate();
        void Clear();
    }

    // Each Execute hands the collected entities that pass Filter to Execute(List), then clears the collector.
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity
    {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        /// <summary>
        /// Entitas also has a constructor that takes a ready ICollector, but this stub gets its
        /// collector only through GetTrigger.
        /// </summary>
        protected ReactiveSystem(IContext<TEntity> context)
        {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Deactivate() { _collector.Deactivate(); }

        public void Clear() { _collector.ClearCollectedEntities(); }

        public void Execute()
        {
            if (_collector.count == 0) return;
            foreach (var e in _collector.collectedEntities)
            {
                if (!Filter(e)) continue;
                e.Retain(this);
                _buffer.Add(e);
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try
            {
                Execute(_buffer);
            }
            finally
            {
                foreach (var e in _buffer) e.Release(this);
                _buffer.Clear();
            }
        }
    }

    // Like ReactiveSystem, with collectors over several contexts whose entities share TEntity.
    public abstract class MultiReactiveSystem<TEntity, TContexts> : IReactiveSystem
        where TEntity : class, IEntity
        where TContexts : class, IContexts
    {
        readonly ICollector[] _collectors;
        readonly HashSet<TEntity> _collected = new HashSet<TEntity>();
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected MultiReactiveSystem(TContexts contexts)
        {
            _collectors = GetTrigger(contexts);
        }

        protected abstract ICollector[] GetTrigger(TContexts contexts);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Deactivate()
        {
            foreach (var collector in _collectors) collector.Deactivate();
        }

        public void Clear()
        {
            foreach (var collector in _collectors) collector.ClearCollectedEntities();
        }

        public void Execute()
        {
            foreach (var collector in _collectors)
            {
                if (collector.count == 0) continue;
                foreach (var e in collector.GetCollectedEntities<TEntity>())
                    if (_collected.Add(e)) e.Retain(this);
                collector.ClearCollectedEntities();
            }
            if (_collected.Count == 0) return;
            try
            {
                foreach (var e in _collected)
                    if (Filter(e)) _buffer.Add(e);
                if (_buffer.Count != 0) Execute(_buffer);
            }
            finally
            {
                foreach (var e in _collected) e.Release(this);
                _collected.Clear();
                _buffer.Clear();
            }
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems() { }

        public Systems Add(ISystem system)
        {
            if (system is IInitializeSystem initializeSystem) _initializeSystems.Add(initializeSystem);
            if (system is IExecuteSystem executeSystem) _executeSystems.Add(executeSystem);
            if (system is ICleanupSystem cleanupSystem) _cleanupSystems.Add(cleanupSystem);
            if (system is ITearDownSystem tearDownSystem) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public void Initialize()
        {
            foreach (var system in _initializeSystems) system.Initialize();
        }

        public void Execute()
        {
            foreach (var system in _executeSystems) system.Execute();
        }

        public void Cleanup()
        {
            foreach (var system in _cleanupSystems) system.Cleanup();
        }

        public void TearDown()
        {
            foreach (var system in _tearDownSystems) system.TearDown();
        }

        /// <summary>
        /// Entitas' Systems also has ActivateReactiveSystems, but this stub can only deactivate and
        /// clear its reactive systems.
        /// </summary>
        public void DeactivateReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                if (system is IReactiveSystem reactiveSystem) reactiveSystem.Deactivate();
                if (system is Systems nested) nested.DeactivateReactiveSystems();
            }
        }

        public void ClearReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                if (system is IReactiveSystem reactiveSystem) reactiveSystem.Clear();
                if (system is Systems nested) nested.ClearReactiveSystems();
            }
        }
    }
}
