using System;
using System.Collections.Generic;
using System.Text;
using Peltetra.Core;
using Peltetra.Functional;
using Peltetra.Representation;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents a base search algorithm.
    /// </summary>
    [CLSCompliant(true)]
    [Serializable]
    public abstract class XmlPlannerSearchAlgorithm
    {
        #region Constants

        /// <summary>
        /// Provides the default beam width value.
        /// </summary>
        public const int DefaultBeamWidth = 2;

        /// <summary>
        /// Provides the default heuristic weight value.
        /// </summary>
        public const float DefaultHeuristicWeight = 2f;

        /// <summary>
        /// Provides the minimum valid beam width value.
        /// </summary>
        public const int MinimumBeamWidth = 1;

        /// <summary>
        /// Provides the minimum valid heuristic weight value.
        /// </summary>
        public const float MinimumHeuristicWeight = 1f;

        #endregion

        internal readonly Resources Resources;

        /// <summary>
        /// Gets the identifier of the current search algorithm.
        /// </summary>
        public abstract XmlPlannerSearchAlgorithmId Id
        {
            get;
        }

        /// <summary>
        /// Gets the name of the current search algorithm.
        /// </summary>
        public string Name
        {
            get
            {
                return Resources.GetSearchAlgorithmName(Id);
            }
        }

        /// <summary>
        /// Gets the description of the current search algorithm,
        /// that uses a list of algorithm names and parameter
        /// values.
        /// </summary>
        public string Description
        {
            get
            {
                StringBuilder description = new StringBuilder(Name);

                bool isFirst = true;

                string With = Resources.With;
                string And = Resources.And;

                if (AcceptsBeamWidth)
                {
                    description.Append(' ');
                    description.Append(With);
                    description.Append(' ');
                    description.Append(Resources.GetVariableEqualValue(Resources.BeamWidth, BeamWidth));

                    isFirst = false;
                }

                if (AcceptsHeuristicWeight)
                {
                    description.Append(' ');
                    if (isFirst)
                    {
                        description.Append(With);
                    }
                    else
                    {
                        description.Append(And);
                    }
                    description.Append(' ');
                    description.Append(Resources.GetVariableEqualValue(Resources.HeuristicWeight, HeuristicWeight));
                }

                return description.ToString();
            }
        }

        internal XmlPlannerSearchAlgorithm(Resources resources)
        {
            this.Resources = resources;
        }

        internal abstract Peltetra.Searching.ISearchAlgorithm<State> CreateSearchAlgorithm(
            XmlPlanner planner,
            TranslationResult<string, string, string, string, string, string, string> translationResult);

        /// <summary>
        /// Gets whether the search algorithm accepts or ignores
        /// a beam width value.
        /// </summary>
        public virtual bool AcceptsBeamWidth
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the current value of the beam width
        /// parameter of the search algorithm.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// the search algorithm does not accept a beam width value.
        /// </exception>
        public virtual int BeamWidth
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets whether the search algorithm accepts or ignores
        /// a heuristic weight value.
        /// </summary>
        public virtual bool AcceptsHeuristicWeight
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the current value of the heuristic weight
        /// parameter of the search algorithm.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// the search algorithm does not accept a heuristic weight value.
        /// </exception>
        public virtual float HeuristicWeight
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Retrieves another copy of the current search algorithm.
        /// </summary>
        public virtual XmlPlannerSearchAlgorithm Clone()
        {
            return MemberwiseClone() as XmlPlannerSearchAlgorithm;
        }

        /// <summary>
        /// Creates a search algorithm.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// algorithmId is not a valid identifier of a search algorithm.
        /// </exception>
        public static XmlPlannerSearchAlgorithm Create(XmlPlannerSearchAlgorithmId algorithmId)
        {
            Resources resources = new Resources();

            switch (algorithmId)
            {
                case XmlPlannerSearchAlgorithmId.AStar:
                    return new XmlPlannerAStarAlgorithm(resources);

                case XmlPlannerSearchAlgorithmId.BeamSearch:
                    return new XmlPlannerBeamSearchAlgorithm(resources);

                case XmlPlannerSearchAlgorithmId.Dijkstra:
                    return new XmlPlannerDijkstraAlgorithm(resources);

                case XmlPlannerSearchAlgorithmId.EnforcedHillClimbing:
                    return new XmlPlannerEnforcedHillClimbingAlgorithm(resources);

                case XmlPlannerSearchAlgorithmId.HillClimbing:
                    return new XmlPlannerHillClimbingAlgorithm(resources);

                case XmlPlannerSearchAlgorithmId.WeightedAStar:
                    return new XmlPlannerWeightedAStarAlgorithm(resources);

                default:
                    throw new ArgumentException(resources.UnknownSearchAlgorithm, "algorithmId");
            }
        }

        static ICondition CreateBreakCondition(XmlPlanner planner)
        {
            ICondition conditionTime = null;
            ICondition conditionLength = null;
            ICondition breakCondition = null;

            if (planner.MaxPlanLengthEnabled)
            {
                conditionLength = new PlanLengthCondition(planner.MaxPlanLength);
            }

            if (planner.MaxTimeEnabled)
            {
                conditionTime = new DateTimeCondition(DateTime.Now.AddMilliseconds(planner.MaxTime));
            }

            if (conditionLength != null)
            {
                if (conditionTime != null)
                {
                    breakCondition = new MultipleConditionDisjunction(new ICondition[] { conditionTime, conditionLength });
                }
                else
                {
                    breakCondition = conditionLength;
                }
            }
            else if (conditionTime != null)
            {
                breakCondition = conditionTime;
            }

            return breakCondition;
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal static IStateSuccessorsProvider<State> CreateSuccessorsGenerator(TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            ActionSelector actionSelector = new ConjunctionActionSelector(
                translationResult.OperatorCount,
                translationResult.PreconditionCounts,
                translationResult.ActionCount,
                translationResult.ActionCounts,
                translationResult.ActionActivationTable
            );

            return new StateSuccessorsProvider(translationResult.Actions, actionSelector);
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal static IStateHeuristicCostProvider<State> CreateHeuristicCalculator(
            TranslationResult<string, string, string, string, string, string, string> translationResult,
            IStateCostProvider<State> costCalculator)
        {
            IStateHeuristicCostProvider<State> heuristicCalculator;

            if (translationResult.GoalCount > 0)
            {
                RelaxedPlanner relaxedPlanner = new RelaxedPlanner(
                    translationResult.FactCount,
                    translationResult.Actions,
                    translationResult.OperatorCount,
                    translationResult.ActionCounts,
                    translationResult.ActionActivationTable,
                    translationResult.GoalCount,
                    translationResult.GoalFacts
                );

                heuristicCalculator = new RelaxedPlanHeuristic(relaxedPlanner, costCalculator);
            }
            else
            {
                heuristicCalculator = new NullHeuristic<State>();
            }

            return heuristicCalculator;
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal static IInitialStateProvider<State> CreateInitialStateProvider(
            TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            return new ConstantInitialStateProvider<State>(translationResult.InitialState);
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal static IGoalStateVerifier<State> CreateGoalStateVerifier(
            XmlPlanner planner,
            TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            return new GoalStateVerifier(CreateBreakCondition(planner), translationResult.GoalFacts, translationResult.FunctionalGoal);
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal static IStateCostProvider<State> CreateStateCostProvider(
            TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            return new FunctionalStateCostProvider(translationResult.Metric);
        }

        /// <summary>
        /// Used internally by the planner.
        /// </summary>
        protected internal static EqualityComparer<State> CreateStateEqualityComparer(
            TranslationResult<string, string, string, string, string, string, string> translationResult)
        {
            int conditionalVariableCount = translationResult.ConditionalVariableCount;
            if (conditionalVariableCount > 0)
            {
                if (conditionalVariableCount == translationResult.VariableCount)
                {
                    return EqualityComparer<State>.Default;
                }
                else
                {
                    return new SomeVariablesStateEqualityComparer(translationResult.ConditionalVariables);
                }
            }
            else
            {
                return new FactsOnlyStateEqualityComparer();
            }
        }
    }
}
