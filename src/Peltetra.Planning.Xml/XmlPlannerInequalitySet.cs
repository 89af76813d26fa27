/*
 * Public, string-keyed collection of inequality predicates that keeps two stores in step: a
 * dictionary of XmlPlannerInequality wrappers and the underlying InequalityPredicateSet used by
 * translation. Add writes to the predicate set first, then wraps and records the result, while
 * Remove and Clear change both stores. Lookup, Contains and enumeration read only the dictionary.
 * Dictionary errors are rethrown with text from the shared Resources and the parameter name
 * "predicate".
 */
using System;
using System.Collections.Generic;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    [CLSCompliant(true)]
    public class XmlPlannerInequalitySet : IEnumerable<XmlPlannerInequality>
    {
        private readonly Resources _resources;
        private readonly InequalityPredicateSet<string, string> _predicates;
        /// <summary>
        /// Keyed by predicate identifier. Count reports its count, and enumeration follows its
        /// value order, which a Dictionary does not tie to insertion order.
        /// </summary>
        private readonly IDictionary<string, XmlPlannerInequality> _inequalities;

        internal XmlPlannerInequalitySet(
            Resources resources,
            InequalityPredicateSet<string, string> predicates)
        {
            _resources = resources;
            _predicates = predicates;
            _inequalities =
                new Dictionary<string, XmlPlannerInequality>();
        }

        public int Count
        {
            get
            {
                return _inequalities.Count;
            }
        }

        public XmlPlannerInequality this[string predicate]
        {
            get
            {
                // A null key makes the dictionary throw ArgumentNullException and a missing key
                // throws KeyNotFoundException; both become argument exceptions carrying localized
                // text.
                try
                {
                    return _inequalities[predicate];
                }
                catch (ArgumentNullException)
                {
                    throw new ArgumentNullException(
                        "predicate",
                        _resources.NullPredicate);
                }
                catch (KeyNotFoundException)
                {
                    throw new ArgumentException(
                        _resources.PredicateNotFound,
                        "predicate");
                }
            }
        }

        public bool Contains(string predicate)
        {
            try
            {
                return _inequalities.ContainsKey(predicate);
            }
            catch (ArgumentNullException)
            {
                throw new ArgumentNullException(
                    "predicate",
                    _resources.NullPredicate);
            }
        }

        public XmlPlannerInequality Add(string predicate, string type)
        {
            // Type is checked before predicate, so a call with both null reports the type
            // argument.
            if (type == null)
            {
                throw new ArgumentNullException(
                    "type",
                    _resources.NullType);
            }

            if (type.Length == 0)
            {
                throw new ArgumentException(
                    _resources.EmptyType,
                    "type");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException(
                    "predicate",
                    _resources.NullPredicate);
            }

            if (predicate.Length == 0)
            {
                throw new ArgumentException(
                    _resources.EmptyPredicate,
                    "predicate");
            }

            // Any ArgumentException raised while adding to either store, including the
            // dictionary's duplicate-key exception, is reported as PredicateAlreadyExists.
            try
            {
                XmlPlannerInequality inequality = new XmlPlannerInequality(
                    _predicates.Add(predicate, type));
                _inequalities.Add(predicate, inequality);
                return inequality;
            }
            catch (ArgumentException)
            {
                throw new ArgumentException(
                    _resources.PredicateAlreadyExists,
                    "predicate");
            }
        }

        public bool Remove(string predicate)
        {
            try
            {
                // The predicate set is touched only when the dictionary held the key, so removing
                // an unknown predicate returns false and changes nothing.
                bool removed = _inequalities.Remove(predicate);
                if (removed)
                {
                    _predicates.Remove(predicate);
                }
                return removed;
            }
            catch (ArgumentNullException)
            {
                throw new ArgumentNullException(
                    "predicate",
                    _resources.NullPredicate);
            }
        }

        public void Clear()
        {
            // Both stores are emptied together, keeping the wrappers and the underlying predicates
            // in step.
            _inequalities.Clear();
            _predicates.Clear();
        }

        #region IEnumerable<XmlPlannerInequality> Members

        public IEnumerator<XmlPlannerInequality> GetEnumerator()
        {
            return _inequalities.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
