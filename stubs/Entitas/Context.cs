// Replacement for Entitas' contexts: creates, reuses and destroys entities, keeps one group per
// matcher up to date as components change, and holds the entity indices.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IContext
    {
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity
    {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface IContexts
    {
        IContext[] allContexts { get; }
    }

    public class ContextInfo
    {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    /// <summary>
    /// Entitas' Context also raises OnEntityCreated, OnEntityWillBeDestroyed, OnEntityDestroyed and
    /// OnGroupCreated; this stub has none of these events.
    /// </summary>
    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity
    {
        readonly int _totalComponents;
        readonly int _startCreationIndex;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        TEntity[] _entitiesCache;
        int _creationIndex;

        /// <summary>
        /// Entitas checks that contextInfo names totalComponents components, builds a default
        /// ContextInfo when it is null and falls back to SafeAERC for a null aercFactory; this stub
        /// stores every argument as given, so a null contextInfo makes ToString throw.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo,
            Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory)
        {
            _totalComponents = totalComponents;
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            _contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public TEntity CreateEntity()
        {
            TEntity entity;
            Entity e;
            if (_reusableEntities.Count > 0)
            {
                entity = _reusableEntities.Pop();
                e = (Entity)(IEntity)entity;
                e.Reactivate(_creationIndex++);
            }
            else
            {
                entity = _entityFactory();
                e = (Entity)(IEntity)entity;
                e.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
            }
            _entities.Add(entity);
            entity.Retain(this);
            _entitiesCache = null;
            e.OnComponentAdded += OnComponentAddedOrRemoved;
            e.OnComponentRemoved += OnComponentAddedOrRemoved;
            e.OnComponentReplaced += OnComponentReplaced;
            e.OnEntityReleased += OnEntityReleased;
            e.OnDestroyEntity += OnDestroyEntity;
            return entity;
        }

        /// <summary>
        /// Internal here, whereas Entitas' Context offers a public GetEntities(); outside this
        /// assembly the entities are reached through groups.
        /// </summary>
        internal TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public void DestroyAllEntities()
        {
            foreach (var entity in GetEntities()) entity.Destroy();
            _entities.Clear();
            _entitiesCache = null;
            if (_retainedEntities.Count != 0)
                throw new EntitasException("'" + this + "' still has " + _retainedEntities.Count + " retained entities!",
                    "Did you release all entities? Check that collectors, reactive systems and entity links let go of them.");
        }

        public void ResetCreationIndex() { _creationIndex = _startCreationIndex; }

        public void ClearComponentPools()
        {
            foreach (var pool in _componentPools) pool?.Clear();
        }

        public void Reset()
        {
            DestroyAllEntities();
            ResetCreationIndex();
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            if (_groups.TryGetValue(matcher, out var group)) return group;
            group = new Group<TEntity>(matcher);
            foreach (var entity in GetEntities()) group.AddIfMatching(entity);
            _groups.Add(matcher, group);
            foreach (var index in matcher.indices)
            {
                if (_groupsForIndex[index] == null) _groupsForIndex[index] = new List<Group<TEntity>>();
                _groupsForIndex[index].Add(group);
            }
            return group;
        }

        /// <summary>
        /// A duplicate name throws a plain EntitasException here, where Entitas throws a dedicated
        /// subclass of it.
        /// </summary>
        public void AddEntityIndex(IEntityIndex entityIndex)
        {
            if (_entityIndices.ContainsKey(entityIndex.name))
                throw new EntitasException("Cannot add EntityIndex '" + entityIndex.name + "' to context '" + this + "'!",
                    "An EntityIndex with this name has already been added.");
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name)
        {
            if (!_entityIndices.TryGetValue(name, out var entityIndex))
                throw new EntitasException("Cannot get EntityIndex '" + name + "' from context '" + this + "'!",
                    "No EntityIndex with this name has been added.");
            return entityIndex;
        }

        void OnComponentAddedOrRemoved(Entity entity, int index, IComponent component)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)(IEntity)entity;
            // Every group's membership is settled before any listener hears of the change.
            var changed = new List<(Group<TEntity> group, bool added)>();
            for (int i = 0; i < groups.Count; i++)
            {
                var result = groups[i].HandleEntity(tEntity);
                if (result != null) changed.Add((groups[i], result.Value));
            }
            foreach (var (group, added) in changed)
            {
                if (added) group.RaiseAdded(tEntity, index, component);
                else group.RaiseRemovedAndRelease(tEntity, index, component);
            }
        }

        void OnComponentReplaced(Entity entity, int index, IComponent previous, IComponent replacement)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)(IEntity)entity;
            foreach (var group in groups.ToArray()) group.UpdateEntity(tEntity, index, previous, replacement);
        }

        void OnDestroyEntity(Entity entity)
        {
            var tEntity = (TEntity)(IEntity)entity;
            if (!_entities.Remove(tEntity))
                throw new EntitasException("'" + this + "' does not contain " + entity + "!", "The entity belongs to another context or was destroyed.");
            _entitiesCache = null;
            entity.InternalDestroy();
            // The entity waits among the retained ones until its last owner releases it.
            _retainedEntities.Add(tEntity);
            entity.Release(this);
        }

        void OnEntityReleased(Entity entity)
        {
            if (entity.isEnabled)
                throw new EntitasException("Cannot release " + entity + "!", "An entity can only be released after it was destroyed.");
            var tEntity = (TEntity)(IEntity)entity;
            entity.RemoveAllOnEntityReleasedHandlers();
            _retainedEntities.Remove(tEntity);
            _reusableEntities.Push(tEntity);
        }

        public override string ToString() { return _contextInfo.name; }
    }

    public static class ContextExtension
    {
        public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return context.GetGroup(matcher).GetEntities();
        }
    }
}
