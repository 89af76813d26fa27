/*
 * Supplies the hill-climbing choice for the XML planner. It reports the HillClimbing id and, when
 * asked, builds a HillClimbingAlgorithm over Peltetra.Core.State from providers prepared by the
 * caller. That search uses the initial-state, goal, successor and heuristic providers, and
 * compares states with an equality comparer derived from the translation result.
 */
using System;
using Peltetra.Searching;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    internal sealed class XmlPlannerHillClimbingAlgorithm :
        XmlPlannerGenericSearchAlgorithm
    {
        internal XmlPlannerHillClimbingAlgorithm(Resources resources)
            : base(resources)
        {
        }

        public override XmlPlannerSearchAlgorithmId Id
        {
            get
            {
                return XmlPlannerSearchAlgorithmId.HillClimbing;
            }
        }

        protected internal override ISearchAlgorithm<
            Peltetra.Core.State> CreateSearchAlgorithm(
            XmlPlanner planner,
            TranslationResult<
            string, string, string, string, string, string, string> translationResult,
            IInitialStateProvider<Peltetra.Core.State> initialStateProvider,
            IGoalStateVerifier<Peltetra.Core.State> goalVerifier,
            IStateSuccessorsProvider<Peltetra.Core.State> successorsGenerator,
            IStateCostProvider<Peltetra.Core.State> costCalculator,
            IStateHeuristicCostProvider<
            Peltetra.Core.State> heuristicCalculator)
        {
            // The state comparer comes from the base class's CreateStateEqualityComparer, fed the
            // same translation result that produced the providers.
            return new HillClimbingAlgorithm<Peltetra.Core.State>(
                initialStateProvider,
                goalVerifier,
                successorsGenerator,
                heuristicCalculator,
                CreateStateEqualityComparer(translationResult));
        }
    }
}
