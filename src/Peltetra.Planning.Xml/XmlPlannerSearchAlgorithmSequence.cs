/*
 * Ordered list of search algorithms that the searcher tries one after another. It starts with one
 * algorithm and has no removal, so it always holds at least one entry. ReplaceAllBy swaps the
 * whole list for a single algorithm and Add appends one. The id-based overloads build the
 * algorithm with XmlPlannerSearchAlgorithm.Create.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlPlannerSearchAlgorithmSequence :
        IEnumerable<XmlPlannerSearchAlgorithm>
    {
        private readonly IList<XmlPlannerSearchAlgorithm> _algorithms;

        internal XmlPlannerSearchAlgorithmSequence(
            XmlPlannerSearchAlgorithm algorithm)
        {
            _algorithms = new List<XmlPlannerSearchAlgorithm>();
            _algorithms.Add(algorithm);
        }

        /// <summary>
        /// Index 0 is the algorithm tried first. An index outside 0 to Count - 1 makes the list
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public XmlPlannerSearchAlgorithm this[int index]
        {
            get
            {
                return _algorithms[index];
            }
        }

        public int Count
        {
            get
            {
                return _algorithms.Count;
            }
        }

        /// <summary>
        /// Returns the created algorithm, which is the only entry afterwards.
        /// </summary>
        public XmlPlannerSearchAlgorithm ReplaceAllBy(
            XmlPlannerSearchAlgorithmId algorithmId)
        {
            try
            {
                // Create runs before Clear, so an invalid id leaves the current list untouched.
                XmlPlannerSearchAlgorithm algorithm =
                    XmlPlannerSearchAlgorithm.Create(algorithmId);
                _algorithms.Clear();
                _algorithms.Add(algorithm);
                return algorithm;
            }
            catch (ArgumentException e)
            {
                //changing the parameter name
                throw new ArgumentException(e.Message, "algorithmId");
            }
        }

        public void ReplaceAllBy(XmlPlannerSearchAlgorithm algorithm)
        {
            if (algorithm == null)
            {
                throw new ArgumentNullException("algorithm");
            }
            _algorithms.Clear();
            _algorithms.Add(algorithm);
        }

        /// <summary>
        /// Appends after the existing entries, so the new algorithm runs only if every earlier one
        /// ends without a result.
        /// </summary>
        public XmlPlannerSearchAlgorithm Add(XmlPlannerSearchAlgorithmId algorithmId)
        {
            try
            {
                XmlPlannerSearchAlgorithm algorithm =
                    XmlPlannerSearchAlgorithm.Create(algorithmId);
                _algorithms.Add(algorithm);
                return algorithm;
            }
            catch (ArgumentException e)
            {
                //changing the parameter name
                throw new ArgumentException(e.Message, "algorithmId");
            }
        }

        public void Add(XmlPlannerSearchAlgorithm algorithm)
        {
            if (algorithm == null)
            {
                throw new ArgumentNullException("algorithm");
            }
            _algorithms.Add(algorithm);
        }

        #region IEnumerable<XmlPlannerSearchAlgorithm> Members

        /// <summary>
        /// Enumerates in insertion order, the same order in which the searcher indexes and tries
        /// the algorithms.
        /// </summary>
        public IEnumerator<XmlPlannerSearchAlgorithm> GetEnumerator()
        {
            return _algorithms.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _algorithms.GetEnumerator();
        }

        #endregion
    }
}
