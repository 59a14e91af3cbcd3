// Replacement for Entitas' groups: the live set of a context's entities that match one matcher,
// telling collectors and entity indices when an entity enters, leaves or has a matched component replaced.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>
    /// Entitas' IGroup also offers count, matcher, ContainsEntity and the OnEntityAdded,
    /// OnEntityRemoved and OnEntityUpdated events; this interface only reads entities.
    /// </summary>
    public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : class, IEntity
    {
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    internal sealed class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        internal event Action<Group<TEntity>, TEntity, int, IComponent> OnEntityAdded;
        internal event Action<Group<TEntity>, TEntity, int, IComponent> OnEntityRemoved;

        internal readonly IMatcher<TEntity> matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;
        TEntity _singleEntityCache;

        internal Group(IMatcher<TEntity> matcher) { this.matcher = matcher; }

        // Fills a new group with a context's existing entities.
        internal void AddIfMatching(TEntity entity)
        {
            if (matcher.Matches(entity)) AddSilently(entity);
        }

        // Updates membership without raising events: true when the entity entered the group, false
        // when it left (the caller then raises OnEntityRemoved and releases it), null when unchanged.
        internal bool? HandleEntity(TEntity entity)
        {
            if (matcher.Matches(entity)) return AddSilently(entity) ? true : (bool?)null;
            return RemoveSilently(entity) ? false : (bool?)null;
        }

        internal void RaiseAdded(TEntity entity, int index, IComponent component)
        {
            OnEntityAdded?.Invoke(this, entity, index, component);
        }

        internal void RaiseRemovedAndRelease(TEntity entity, int index, IComponent component)
        {
            OnEntityRemoved?.Invoke(this, entity, index, component);
            entity.Release(this);
        }

        /// <summary>
        /// Entitas follows these two events with OnEntityUpdated, carrying both components; this
        /// stub has no such event.
        /// </summary>
        internal void UpdateEntity(TEntity entity, int index, IComponent previous, IComponent replacement)
        {
            if (!_entities.Contains(entity)) return;
            OnEntityRemoved?.Invoke(this, entity, index, previous);
            OnEntityAdded?.Invoke(this, entity, index, replacement);
        }

        bool AddSilently(TEntity entity)
        {
            if (!((Entity)(IEntity)entity).isEnabled || !_entities.Add(entity)) return false;
            _entitiesCache = null;
            _singleEntityCache = null;
            entity.Retain(this);
            return true;
        }

        bool RemoveSilently(TEntity entity)
        {
            if (!_entities.Remove(entity)) return false;
            _entitiesCache = null;
            _singleEntityCache = null;
            return true;
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public List<TEntity> GetEntities(List<TEntity> buffer)
        {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        // Null when the group is empty; throws when it holds more than one entity.
        public TEntity GetSingleEntity()
        {
            if (_singleEntityCache == null)
            {
                var count = _entities.Count;
                if (count == 1)
                {
                    using (var e = _entities.GetEnumerator())
                    {
                        e.MoveNext();
                        _singleEntityCache = e.Current;
                    }
                }
                else if (count > 1)
                {
                    throw new EntitasException("Cannot get the single entity from " + this + "!\nGroup contains " + count + " entities:",
                        string.Join("\n", Array.ConvertAll(GetEntities(), e => e.ToString())));
                }
            }
            return _singleEntityCache;
        }

        public IEnumerator<TEntity> GetEnumerator() { return _entities.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return "Group(" + matcher + ")"; }
    }
}
