using System;
using Peltetra.Core;
using Peltetra.Searching;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents a generic implementation of the beam search algorithm.
    /// </summary>
    [Serializable]
    internal sealed class XmlPlannerBeamSearchAlgorithm : XmlPlannerGenericSearchAlgorithm
    {
        int _beamWidth;

        internal XmlPlannerBeamSearchAlgorithm(Resources resources) : base(resources)
        {
            _beamWidth = DefaultBeamWidth;
        }

        /// <summary>
        /// Gets the identifier of the current search algorithm.
        /// </summary>
        public override XmlPlannerSearchAlgorithmId Id
        {
            get
            {
                return XmlPlannerSearchAlgorithmId.BeamSearch;
            }
        }

        /// <summary>
        /// Gets whether the search algorithm accepts or ignores a beam
        /// width value.
        /// </summary>
        public override bool AcceptsBeamWidth
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the current value of the beam width parameter
        /// of the search algorithm.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        /// the specified value is less than one.
        /// </exception>
        public override int BeamWidth
        {
            get
            {
                return _beamWidth;
            }
            set
            {
                if (value < MinimumBeamWidth)
                {
                    throw new ArgumentOutOfRangeException(
                        "value", Resources.GetBeamWidthOutOfRange(MinimumBeamWidth));
                }

                _beamWidth = value;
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
            return new BeamSearchAlgorithm<State>(
                initialStateProvider,
                goalVerifier,
                successorsGenerator,
                heuristicCalculator,
                _beamWidth,
                CreateStateEqualityComparer(translationResult)
            );
        }
    }
}
