/*
 * Event data naming one selected search algorithm, fixed at construction. The searcher reports
 * each algorithm to the planner before building it.
 */
using System;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlPlannerSearchAlgorithmSelectedEventArgs : EventArgs
    {
        private readonly XmlPlannerSearchAlgorithm _searchAlgorithm;

        internal XmlPlannerSearchAlgorithmSelectedEventArgs(
            XmlPlannerSearchAlgorithm searchAlgorithm)
        {
            _searchAlgorithm = searchAlgorithm;
        }

        public XmlPlannerSearchAlgorithm SearchAlgorithm
        {
            get
            {
                return _searchAlgorithm;
            }
        }
    }
}
