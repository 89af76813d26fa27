/*
 * Provides the enforced hill climbing option. It derives directly from XmlPlannerSearchAlgorithm
 * rather than the generic base, so it builds only the initial state provider, goal verifier and
 * cost provider itself. No successor generator or heuristic calculator is created here. Instead
 * the raw translation tables (fact count, actions, operator and precondition counts, action
 * counts, activation table and goals) go straight to EnforcedHillClimbingAlgorithm. A translation
 * with no goal facts yields a NullAlgorithm instead.
 */
using System;
using Peltetra.Core;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents an implementation of enforced hill climbing search algorithm.
    /// </summary>
    [Serializable]
    internal sealed class XmlPlannerEnforcedHillClimbingAlgorithm : XmlPlannerSearchAlgorithm
    {
        internal XmlPlannerEnforcedHillClimbingAlgorithm(Resources resources) : base(resources)
        {
        }

        /// <summary>
        /// Gets the identifier of the current search algorithm.
        /// </summary>
        public override XmlPlannerSearchAlgorithmId Id
        {
            get
            {
                return XmlPlannerSearchAlgorithmId.EnforcedHillClimbing;
            }
        }

        /// <summary>
        /// The goal verifier gets the planner so that its enabled time and plan-length limits
        /// become the break condition. The time deadline is fixed when this helper runs: a MaxTime
        /// of 5000 sets it five seconds after this call.
        /// </summary>
        static ISearchAlgorithm<State> CreateEnforcedHillClimbingAlgorithm(
            XmlPlanner planner,
            TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            IInitialStateProvider<State> initialStateProvider = CreateInitialStateProvider(
                translationResult);

            IGoalStateVerifier<State> goalVerifier = CreateGoalStateVerifier(
                planner,
                translationResult);

            IStateCostProvider<State> costCalculator = CreateStateCostProvider(
                translationResult);

            // Argument order follows the EnforcedHillClimbingAlgorithm constructor. The goal count
            // and goal facts go in here, separately from the goal verifier, which receives the
            // same goal facts.
            return new EnforcedHillClimbingAlgorithm(
                initialStateProvider,
                goalVerifier,
                costCalculator,
                translationResult.FactCount,
                translationResult.Actions,
                translationResult.OperatorCount,
                translationResult.PreconditionCounts,
                translationResult.ActionCounts,
                translationResult.ActionActivationTable,
                translationResult.GoalCount,
                translationResult.GoalFacts,
                CreateStateEqualityComparer(translationResult)
            );
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        internal override ISearchAlgorithm<State> CreateSearchAlgorithm(
            XmlPlanner planner,
            TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            // Zero goal facts returns a NullAlgorithm, whereas the A* option falls back to
            // Dijkstra's algorithm in the same case.
            if (translationResult.GoalCount == 0)
            {
                return new NullAlgorithm<State>();
            }
            else
            {
                return CreateEnforcedHillClimbingAlgorithm(planner, translationResult);
            }
        }
    }
}
