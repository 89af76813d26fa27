/*
 * Read-only public view of one translated inequality predicate. It keeps the internal
 * InequalityPredicate handed in by its owning set and exposes that predicate's identifier and type
 * identifier as strings.
 */
using System;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    [CLSCompliant(true)]
    public class XmlPlannerInequality
    {
        private readonly InequalityPredicate<string,string> _predicate;

        internal XmlPlannerInequality(InequalityPredicate<string,string> predicate)
        {
            _predicate = predicate;
        }

        public string Predicate
        {
            get
            {
                return _predicate.PredicateId;
            }
        }

        public string Type
        {
            get
            {
                return _predicate.TypeId;
            }
        }
    }
}
