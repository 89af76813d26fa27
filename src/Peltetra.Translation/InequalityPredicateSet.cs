/*
 * A public collection of inequality predicates keyed by predicate identifier and backed by a
 * dictionary. Each member turns the dictionary's exceptions into ones that name the caller's
 * parameter. A null key becomes ArgumentNullException on predicateId. A missing key or a duplicate
 * add becomes ArgumentException with text from the shared resources. Enumeration yields the
 * predicate objects in the dictionary's value order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public class InequalityPredicateSet<TType, TPred> : IEnumerable<InequalityPredicate<TType, TPred>>
    {
        private readonly Resources _resources;
        private readonly IDictionary<TPred, InequalityPredicate<TType, TPred>> _predicates;

        internal InequalityPredicateSet(Resources resources)
        {
            _resources = resources;
            _predicates = new Dictionary<TPred, InequalityPredicate<TType, TPred>>();
        }

        public int Count
        {
            get { return _predicates.Count; }
        }

        /// <summary>
        /// An unknown identifier surfaces as ArgumentException, not KeyNotFoundException.
        /// </summary>
        public InequalityPredicate<TType, TPred> this[TPred predicateId]
        {
            get
            {
                try
                {
                    return _predicates[predicateId];
                }
                catch (ArgumentNullException)
                {
                    throw new ArgumentNullException("predicateId");
                }
                catch (KeyNotFoundException)
                {
                    throw new ArgumentException(_resources.PredicateNotFound, "predicateId");
                }
            }
        }

        public bool Contains(TPred predicateId)
        {
            try
            {
                return _predicates.ContainsKey(predicateId);
            }
            catch (ArgumentNullException)
            {
                throw new ArgumentNullException("predicateId");
            }
        }

        /// <summary>
        /// The predicate is created before insertion, so on a duplicate key the new object is
        /// dropped and the existing entry stays.
        /// </summary>
        public InequalityPredicate<TType, TPred> Add(TPred predicateId, TType typeId)
        {
            // Checked here because the dictionary validates only the key; for a value type this
            // test is always false.
            if (typeId == null)
                throw new ArgumentNullException("typeId");

            // The ArgumentNullException clause must come first because that type derives from
            // ArgumentException, so the later clause only sees duplicate-key failures.
            try
            {
                var predicate = new InequalityPredicate<TType, TPred>(predicateId, typeId);
                _predicates.Add(predicateId, predicate);

                return predicate;
            }
            catch (ArgumentNullException)
            {
                throw new ArgumentNullException("predicateId");
            }
            catch (ArgumentException)
            {
                throw new ArgumentException(_resources.PredicateAlreadyAdded, "predicateId");
            }
        }

        public bool Remove(TPred predicateId)
        {
            try
            {
                // Returns false without throwing when the identifier is absent.
                return _predicates.Remove(predicateId);
            }
            catch (ArgumentNullException)
            {
                throw new ArgumentNullException("predicateId");
            }
        }

        public void Clear()
        {
            _predicates.Clear();
        }

        public IEnumerator<InequalityPredicate<TType, TPred>> GetEnumerator()
        {
            return _predicates.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
