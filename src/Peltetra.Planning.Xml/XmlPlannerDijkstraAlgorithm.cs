/*
 * Wraps Dijkstra's algorithm as a planner search option. The generic base builds every provider,
 * and this override passes all of them except the heuristic calculator, so search order rests only
 * on the metric-based cost provider. A fresh StateParentalManager is made on every call rather
 * than shared between runs.
 */
using System;
using Peltetra.Core;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents an implementation of Dijkstra's search algorithm.
    /// </summary>
    [Serializable]
    internal sealed class XmlPlannerDijkstraAlgorithm : XmlPlannerGenericSearchAlgorithm
    {
        internal XmlPlannerDijkstraAlgorithm(Resources resources) : base(resources)
        {
        }

        /// <summary>
        /// Gets the identifier of the current search algorithm.
        /// </summary>
        public override XmlPlannerSearchAlgorithmId Id
        {
            get
            {
                return XmlPlannerSearchAlgorithmId.Dijkstra;
            }
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal override ISearchAlgorithm<State> CreateSearchAlgorithm(XmlPlanner planner, TranslationResult<string, string, string, string, string, string, string> translationResult, IInitialStateProvider<State> initialStateProvider, IGoalStateVerifier<State> goalVerifier, IStateSuccessorsProvider<State> successorsGenerator, IStateCostProvider<State> costCalculator, IStateHeuristicCostProvider<State> heuristicCalculator)
        {
            // Unlike the A* option, this choice does not depend on GoalCount, and the heuristic
            // calculator is dropped even when goals exist.
            return new DijkstraAlgorithm<State>(
                initialStateProvider,
                goalVerifier,
                successorsGenerator,
                costCalculator,
                new StateParentalManager(),
                CreateStateEqualityComparer(translationResult)
            );
        }
    }
}
