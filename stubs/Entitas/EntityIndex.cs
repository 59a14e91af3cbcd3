// Replacement for Entitas' entity indices: PrimaryEntityIndex maps one key to one entity of a group,
// follows the group as entities enter, leave or change their key, and refuses a second entity per key.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IEntityIndex
    {
        string name { get; }
    }

    public class PrimaryEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity
    {
        readonly Func<TEntity, IComponent, TKey> _getKey;
        readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();

        public string name { get; }

        // getKey gets the entity and the component whose change moved it in or out of the group.
        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
        {
            this.name = name;
            _getKey = getKey;
            var tGroup = (Group<TEntity>)group;
            var indices = tGroup.matcher.indices;
            foreach (var entity in group)
            {
                // An entity already in the group is keyed by the component of a one-component matcher.
                var component = indices.Length == 1 ? ((Entity)(IEntity)entity).GetComponent(indices[0]) : null;
                OnEntityAdded(tGroup, entity, -1, component);
            }
            tGroup.OnEntityAdded += OnEntityAdded;
            tGroup.OnEntityRemoved += OnEntityRemoved;
        }

        // The entity with this key, or null.
        public TEntity GetEntity(TKey key)
        {
            _index.TryGetValue(key, out var entity);
            return entity;
        }

        void OnEntityAdded(Group<TEntity> group, TEntity entity, int index, IComponent component)
        {
            var key = _getKey(entity, component);
            if (_index.ContainsKey(key))
                throw new EntitasException("Entity for key '" + key + "' already exists!",
                    "Only one entity for a primary key is allowed.");
            _index.Add(key, entity);
            entity.Retain(this);
        }

        void OnEntityRemoved(Group<TEntity> group, TEntity entity, int index, IComponent component)
        {
            var key = _getKey(entity, component);
            if (_index.TryGetValue(key, out var indexed) && indexed == entity)
            {
                _index.Remove(key);
                entity.Release(this);
            }
        }

        public override string ToString() { return name; }
    }
}
