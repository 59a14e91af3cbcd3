// Replacement for Entitas' collectors: gather (and retain) the entities that enter or leave the
// groups of their triggers until a reactive system takes and clears them.
using System.Collections.Generic;

namespace Entitas
{
    internal enum GroupEvent { Added, Removed, AddedOrRemoved }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity
    {
        internal readonly IMatcher<TEntity> matcher;
        internal readonly GroupEvent groupEvent;

        internal TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent)
        {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension
    {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }

        public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
        }
    }

    public interface ICollector
    {
        int count { get; }
        void Deactivate();
        void ClearCollectedEntities();
        IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity;
    }

    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity
    {
        HashSet<TEntity> collectedEntities { get; }
    }

    internal sealed class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity
    {
        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();
        readonly Group<TEntity>[] _groups;
        readonly GroupEvent[] _groupEvents;

        internal Collector(Group<TEntity>[] groups, GroupEvent[] groupEvents)
        {
            _groups = groups;
            _groupEvents = groupEvents;
            Activate();
        }

        public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }

        public int count { get { return _collectedEntities.Count; } }

        /// <summary>
        /// Private here and run only by the constructor, so after Deactivate a collector never
        /// listens again; Entitas' ICollector exposes Activate so a reactive system can switch its
        /// collector back on.
        /// </summary>
        void Activate()
        {
            foreach (var group in _groups) Deactivate(group);
            for (int i = 0; i < _groups.Length; i++)
            {
                var groupEvent = _groupEvents[i];
                if (groupEvent != GroupEvent.Removed) _groups[i].OnEntityAdded += AddEntity;
                if (groupEvent != GroupEvent.Added) _groups[i].OnEntityRemoved += AddEntity;
            }
        }

        public void Deactivate()
        {
            foreach (var group in _groups) Deactivate(group);
            ClearCollectedEntities();
        }

        void Deactivate(Group<TEntity> group)
        {
            group.OnEntityAdded -= AddEntity;
            group.OnEntityRemoved -= AddEntity;
        }

        public void ClearCollectedEntities()
        {
            foreach (var entity in _collectedEntities) entity.Release(this);
            _collectedEntities.Clear();
        }

        public IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity
        {
            foreach (var entity in _collectedEntities) yield return (TCast)(IEntity)entity;
        }

        void AddEntity(Group<TEntity> group, TEntity entity, int index, IComponent component)
        {
            if (_collectedEntities.Add(entity)) entity.Retain(this);
        }

        public override string ToString() { return "Collector(" + string.Join(", ", (object[])_groups) + ")"; }
    }

    public static class CollectorContextExtension
    {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return context.CreateCollector(matcher.Added());
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity
        {
            var groups = new Group<TEntity>[triggers.Length];
            var groupEvents = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++)
            {
                groups[i] = (Group<TEntity>)context.GetGroup(triggers[i].matcher);
                groupEvents[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, groupEvents);
        }
    }
}
