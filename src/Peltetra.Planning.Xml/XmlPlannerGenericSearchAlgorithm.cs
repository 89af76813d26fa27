/*
 * Base for search options that need the full set of state providers. The two-argument
 * CreateSearchAlgorithm builds the initial state provider, goal verifier, successor generator,
 * cost provider and heuristic calculator from the translation result. It then hands them to the
 * abstract seven-argument overload, which each subclass implements to choose and construct the
 * concrete algorithm. Subclasses receive every provider even when they use only some.
 */
using System;
using Peltetra.Core;
using Peltetra.Searching;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents a generic implementation of a base search algorithm.
    /// </summary>
    [Serializable]
    internal abstract class XmlPlannerGenericSearchAlgorithm : XmlPlannerSearchAlgorithm
    {
        internal XmlPlannerGenericSearchAlgorithm(Resources resources) : base (resources)
        {
        }

        internal override ISearchAlgorithm<State> CreateSearchAlgorithm(XmlPlanner planner, TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            IInitialStateProvider<State> initialStateProvider = CreateInitialStateProvider(
                translationResult);

            // The break condition is created inside this call, so any time limit counts from this
            // point rather than from the start of Plan.
            IGoalStateVerifier<State> goalVerifier = CreateGoalStateVerifier(
                planner,
                translationResult);

            IStateSuccessorsProvider<State> successorsGenerator = CreateSuccessorsGenerator(
                translationResult);

            IStateCostProvider<State> costCalculator = CreateStateCostProvider(
                translationResult);

            // Must come after the cost provider, because the relaxed-plan heuristic wraps it. With
            // zero goal facts a NullHeuristic is returned instead.
            IStateHeuristicCostProvider<State> heuristicCalculator = CreateHeuristicCalculator(
                translationResult, costCalculator);

            // The longer argument list selects the abstract overload, so this is the point where
            // control passes to the subclass.
            return CreateSearchAlgorithm(
                planner,
                translationResult,
                initialStateProvider,
                goalVerifier,
                successorsGenerator,
                costCalculator,
                heuristicCalculator);
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal abstract ISearchAlgorithm<State> CreateSearchAlgorithm(
            XmlPlanner planner,
            TranslationResult<string, string, string, string, string, string, string> translationResult,
            IInitialStateProvider<State> initialStateProvider,
            IGoalStateVerifier<State> goalVerifier,
            IStateSuccessorsProvider<State> successorsGenerator,
            IStateCostProvider<State> costCalculator,
            IStateHeuristicCostProvider<State> heuristicCalculator);
    }
}
