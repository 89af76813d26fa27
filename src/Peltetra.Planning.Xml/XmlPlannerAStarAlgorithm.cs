/*
 * Supplies the planner's A* search option and falls back to Dijkstra's algorithm when the
 * translated problem has no goal facts. The generic base class builds the initial state provider,
 * goal verifier, successor generator, cost provider and heuristic calculator, then passes them in
 * here. This class only picks and wires the concrete algorithm. Both branches get a new
 * StateParentalManager and the state equality comparer chosen from the translation result.
 */
using System;
using Peltetra.Core;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents a generic implementation of the A* search algorithm.
    /// </summary>
    [Serializable]
    internal sealed class XmlPlannerAStarAlgorithm : XmlPlannerGenericSearchAlgorithm
    {
        internal XmlPlannerAStarAlgorithm(Resources resources) : base(resources)
        {
        }

        /// <summary>
        /// Gets the identifier of the current search algorithm.
        /// </summary>
        public override XmlPlannerSearchAlgorithmId Id
        {
            get
            {
                return XmlPlannerSearchAlgorithmId.AStar;
            }
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal override ISearchAlgorithm<State> CreateSearchAlgorithm(
            XmlPlanner planner,
            TranslationResult<string, string, string, string, string, string, string> translationResult,
            IInitialStateProvider<State> initialStateProvider,
            IGoalStateVerifier<State> goalVerifier,
            IStateSuccessorsProvider<State> successorsGenerator,
            IStateCostProvider<State> costCalculator,
            IStateHeuristicCostProvider<State> heuristicCalculator)
        {
            // With zero goal facts CreateHeuristicCalculator has produced a NullHeuristic, and
            // this branch passes no heuristic at all, so the search runs on cost alone.
            if (translationResult.GoalCount == 0)
            {
                return new DijkstraAlgorithm<State>(
                    initialStateProvider,
                    goalVerifier,
                    successorsGenerator,
                    costCalculator,
                    new StateParentalManager(),
                    CreateStateEqualityComparer(translationResult)
                );
            }
            else
            {
                // Goal facts exist, so the heuristic calculator is the relaxed-plan heuristic
                // built on the same cost provider that is passed alongside it.
                return new AStarAlgorithm<State>(
                    initialStateProvider,
                    goalVerifier,
                    successorsGenerator,
                    costCalculator,
                    heuristicCalculator,
                    new StateParentalManager(),
                    CreateStateEqualityComparer(translationResult)
                );
            }
        }
    }
}
