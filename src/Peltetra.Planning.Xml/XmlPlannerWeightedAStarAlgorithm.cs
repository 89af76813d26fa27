/*
 * Supplies weighted A* search to the planner. It holds a heuristic weight that starts at the base
 * default and rejects values below the base minimum. From the translation result and the state
 * providers it builds the search algorithm. If the translation has no goals, it returns a Dijkstra
 * search that leaves out the heuristic calculator.
 */
using System;

using Peltetra.Translation;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  internal sealed class XmlPlannerWeightedAStarAlgorithm :
    XmlPlannerGenericSearchAlgorithm
  {
    /// <summary>
    /// The weight is read each time a searcher is created, so changing it affects only searchers
    /// built later.
    /// </summary>
    private float _heuristicWeight;

    internal XmlPlannerWeightedAStarAlgorithm(Resources resources)
      : base(resources)
    {
      this._heuristicWeight = DefaultHeuristicWeight;
    }

    public override XmlPlannerSearchAlgorithmId Id
    {
      get
      {
        return XmlPlannerSearchAlgorithmId.WeightedAStar;
      }
    }

    public override bool AcceptsHeuristicWeight
    {
      get
      {
        return true;
      }
    }

    public override float HeuristicWeight
    {
      get
      {
        return this._heuristicWeight;
      }
      set
      {
        // A value equal to the minimum is accepted; anything smaller throws and keeps the old
        // weight.
        if (value < MinimumHeuristicWeight)
        {
          throw new ArgumentOutOfRangeException("value",
            this.Resources.GetHeuristicWeightOutOfRange(MinimumHeuristicWeight));
        }

        this._heuristicWeight = value;
      }
    }

    protected internal override ISearchAlgorithm<Core.State> CreateSearchAlgorithm(
      XmlPlanner planner, TranslationResult<string, string, string, string, string, string, string> translationResult,
      IInitialStateProvider<Core.State> initialStateProvider,
      IGoalStateVerifier<Core.State> goalVerifier,
      IStateSuccessorsProvider<Core.State> successorsGenerator,
      IStateCostProvider<Core.State> costCalculator,
      IStateHeuristicCostProvider<Core.State> heuristicCalculator)
    {
      // With zero goals the heuristic and weight are not used, and a plain cost-ordered Dijkstra
      // search is built instead.
      if (translationResult.GoalCount == 0)
      {
        return new DijkstraAlgorithm<Core.State>(
          initialStateProvider,
          goalVerifier,
          successorsGenerator,
          costCalculator,
          new StateParentalManager(),
          CreateStateEqualityComparer(translationResult));
      }

      // Each call builds a new parent manager and equality comparer, so separately created
      // searchers share neither.
      return new WeightedAStarAlgorithm<Core.State>(
        initialStateProvider,
        goalVerifier,
        successorsGenerator,
        costCalculator,
        heuristicCalculator,
        new StateParentalManager(),
        this._heuristicWeight,
        CreateStateEqualityComparer(translationResult));
    }
  }
}
