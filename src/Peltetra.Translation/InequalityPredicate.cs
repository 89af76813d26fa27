/*
 * An immutable pair of a predicate identifier and a type identifier, created internally, as by
 * InequalityPredicateSet.Add, and exposed read-only.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public class InequalityPredicate<TType, TPred>
    {
        private readonly TPred _predicateId;
        private readonly TType _typeId;

        internal InequalityPredicate(TPred predicateId, TType typeId)
        {
            _predicateId = predicateId;
            _typeId = typeId;
        }

        public TPred PredicateId
        {
            get { return _predicateId; }
        }

        public TType TypeId
        {
            get { return _typeId; }
        }
    }
}
