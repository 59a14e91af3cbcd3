// Replacement for Entitas' entity: components kept in slots by index, with pooled component
// instances shared per context, owner-counted retain/release (AERC) and change events for the context.
using System;
using System.Collections.Generic;
using System.Text;

namespace Entitas
{
    public interface IComponent { }

    public interface IAERC
    {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    /// <summary>
    /// Entitas' IEntity declares the full entity API, including component access, events and pools;
    /// this one adds only Destroy to retain and release, so the stub's classes reach the rest by
    /// casting to Entity.
    /// </summary>
    public interface IEntity : IAERC
    {
        void Destroy();
    }

    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message) { }
    }

    // Tracks every owner that retains an entity; retaining twice or releasing an owner that does
    // not retain the entity throws.
    public sealed class SafeAERC : IAERC
    {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity) { _entity = entity; }

        public int retainCount { get { return _owners.Count; } }

        public void Retain(object owner)
        {
            if (!_owners.Add(owner))
                throw new EntitasException("'" + owner + "' cannot retain " + _entity + "!", "It already retains it.");
        }

        public void Release(object owner)
        {
            if (!_owners.Remove(owner))
                throw new EntitasException("'" + owner + "' cannot release " + _entity + "!", "It does not retain it.");
        }
    }

    public class Entity : IEntity
    {
        /// <summary>
        /// These events are internal here; Entitas' IEntity exposes them publicly, so code outside
        /// this assembly cannot subscribe to an entity's changes.
        /// </summary>
        internal event Action<Entity, int, IComponent> OnComponentAdded;
        internal event Action<Entity, int, IComponent> OnComponentRemoved;
        internal event Action<Entity, int, IComponent, IComponent> OnComponentReplaced;
        internal event Action<Entity> OnEntityReleased;
        internal event Action<Entity> OnDestroyEntity;

        internal int creationIndex;
        internal bool isEnabled;
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        ContextInfo _contextInfo;
        IAERC _aerc;

        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc)
        {
            this.creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo;
            _aerc = aerc;
            isEnabled = true;
        }

        internal void Reactivate(int creationIndex)
        {
            this.creationIndex = creationIndex;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component)
        {
            CheckEnabled("add a component to");
            if (HasComponent(index))
                throw new EntitasException("Cannot add component '" + ComponentName(index) + "' to " + this + "!",
                    "You should check if an entity already has the component before adding it or use entity.ReplaceComponent().");
            _components[index] = component;
            OnComponentAdded?.Invoke(this, index, component);
        }

        public void RemoveComponent(int index)
        {
            CheckEnabled("remove a component from");
            if (!HasComponent(index))
                throw new EntitasException("Cannot remove component '" + ComponentName(index) + "' from " + this + "!",
                    "You should check if an entity has the component before removing it.");
            Replace(index, null);
        }

        public void ReplaceComponent(int index, IComponent component)
        {
            CheckEnabled("replace a component of");
            if (HasComponent(index)) Replace(index, component);
            else if (component != null) AddComponent(index, component);
        }

        void Replace(int index, IComponent replacement)
        {
            var previous = _components[index];
            if (replacement == previous)
            {
                OnComponentReplaced?.Invoke(this, index, previous, replacement);
                return;
            }
            _components[index] = replacement;
            if (replacement != null) OnComponentReplaced?.Invoke(this, index, previous, replacement);
            else OnComponentRemoved?.Invoke(this, index, previous);
            GetComponentPool(index).Push(previous);
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index))
                throw new EntitasException("Cannot get component '" + ComponentName(index) + "' from " + this + "!",
                    "You should check if an entity has the component before getting it.");
            return _components[index];
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        /// <summary>
        /// HasComponents, HasAnyComponent and RemoveAllComponents are internal here but public on
        /// Entitas' Entity.
        /// </summary>
        internal bool HasComponents(int[] indices)
        {
            foreach (var i in indices) if (_components[i] == null) return false;
            return true;
        }

        internal bool HasAnyComponent(int[] indices)
        {
            foreach (var i in indices) if (_components[i] != null) return true;
            return false;
        }

        internal void RemoveAllComponents()
        {
            for (int i = 0; i < _components.Length; i++)
                if (_components[i] != null) Replace(i, null);
        }

        public Stack<IComponent> GetComponentPool(int index)
        {
            return _componentPools[index] ?? (_componentPools[index] = new Stack<IComponent>());
        }

        public IComponent CreateComponent(int index, Type type)
        {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public void Destroy()
        {
            CheckEnabled("destroy");
            OnDestroyEntity?.Invoke(this);
        }

        // Called by the context: the entity stops taking changes and loses its components.
        internal void InternalDestroy()
        {
            isEnabled = false;
            RemoveAllComponents();
            OnComponentAdded = null;
            OnComponentReplaced = null;
            OnComponentRemoved = null;
            OnDestroyEntity = null;
        }

        internal void RemoveAllOnEntityReleasedHandlers() { OnEntityReleased = null; }

        public int retainCount { get { return _aerc.retainCount; } }

        public void Retain(object owner) { _aerc.Retain(owner); }

        public void Release(object owner)
        {
            _aerc.Release(owner);
            if (_aerc.retainCount == 0) OnEntityReleased?.Invoke(this);
        }

        void CheckEnabled(string action)
        {
            if (!isEnabled)
                throw new EntitasException("Cannot " + action + " " + this + "!", "The entity was already destroyed.");
        }

        string ComponentName(int index)
        {
            var names = _contextInfo?.componentNames;
            return names != null && index < names.Length ? names[index] : index.ToString();
        }

        public override string ToString()
        {
            var sb = new StringBuilder("Entity_").Append(creationIndex).Append('(');
            var first = true;
            if (_components != null)
            {
                for (int i = 0; i < _components.Length; i++)
                {
                    if (_components[i] == null) continue;
                    if (!first) sb.Append(", ");
                    sb.Append(ComponentName(i));
                    first = false;
                }
            }
            return sb.Append(')').ToString();
        }
    }
}
