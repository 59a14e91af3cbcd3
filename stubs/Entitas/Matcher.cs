// Replacement for Entitas' matchers: AllOf / AnyOf / NoneOf sets of component indices that an
// entity must have, may have or must lack; equal matchers share one group in a context.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    /// <summary>
    /// Entitas' IAllOfMatcher also chains AnyOf and NoneOf over component indices, and its
    /// IAnyOfMatcher chains NoneOf; here only NoneOf over matchers is offered.
    /// </summary>
    public interface IAllOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity
    {
        IMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public sealed class Matcher<TEntity> : IAllOfMatcher<TEntity>, IAnyOfMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] _allOf;
        int[] _anyOf;
        int[] _noneOf;
        int[] _indices;

        // Names shown for the indices by ToString.
        public string[] componentNames { get; set; }

        Matcher() { }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            return new Matcher<TEntity> { _allOf = Distinct(indices) };
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AllOf(Merge(matchers));
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            return new Matcher<TEntity> { _anyOf = Distinct(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AnyOf(Merge(matchers));
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public IMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers)
        {
            return new Matcher<TEntity>
            {
                _allOf = _allOf,
                _anyOf = _anyOf,
                _noneOf = Distinct(Merge(matchers)),
                componentNames = componentNames ?? NamesOf(matchers)
            };
        }

        public int[] indices
        {
            get
            {
                return _indices ?? (_indices = Distinct((_allOf ?? new int[0])
                    .Concat(_anyOf ?? new int[0]).Concat(_noneOf ?? new int[0]).ToArray()));
            }
        }

        public bool Matches(TEntity entity)
        {
            var e = (Entity)(IEntity)entity;
            return (_allOf == null || e.HasComponents(_allOf))
                && (_anyOf == null || e.HasAnyComponent(_anyOf))
                && (_noneOf == null || !e.HasAnyComponent(_noneOf));
        }

        /// <summary>
        /// Entitas throws a MatcherException when a matcher passed to AllOf, AnyOf or NoneOf has
        /// other than one index; this stub takes every index of every matcher instead.
        /// </summary>
        static int[] Merge(IMatcher<TEntity>[] matchers)
        {
            return matchers.SelectMany(m => m.indices).ToArray();
        }

        static int[] Distinct(int[] indices)
        {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers)
        {
            return matchers.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(n => n != null);
        }

        public override bool Equals(object obj)
        {
            var other = obj as Matcher<TEntity>;
            return other != null && Same(_allOf, other._allOf) && Same(_anyOf, other._anyOf) && Same(_noneOf, other._noneOf);
        }

        static bool Same(int[] a, int[] b)
        {
            return a == null ? b == null : b != null && a.SequenceEqual(b);
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            foreach (var set in new[] { _allOf, _anyOf, _noneOf })
            {
                hash.Add(set == null ? -1 : set.Length);
                if (set != null) foreach (var i in set) hash.Add(i);
            }
            return hash.ToHashCode();
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (_allOf != null) parts.Add("AllOf(" + Names(_allOf) + ")");
            if (_anyOf != null) parts.Add("AnyOf(" + Names(_anyOf) + ")");
            if (_noneOf != null) parts.Add("NoneOf(" + Names(_noneOf) + ")");
            return string.Join(".", parts);
        }

        string Names(int[] set)
        {
            return string.Join(", ", set.Select(i => componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString()));
        }
    }
}
