/*
 * Weighted A*: the heuristic is multiplied by a weight of at least 1, so the estimated total leans
 * more on the estimate than on path cost.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Searching
{
	[Serializable]
	internal sealed class InternalWeightedAStarAlgorithm<T> : InternalAStarAlgorithm<T> where T : IEquatable<T>
	{
		private float _heuristicWeight;

		internal InternalWeightedAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, float heuristicWeight, IEqualityComparer<T> equalityComparer) : base(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, equalityComparer)
		{
			// The base constructor's null checks run first, so a null argument is reported before
			// a bad weight.
			if (heuristicWeight < WeightedAStarAlgorithmValue.MinimumHeuristicWeight)
			{
				throw new ArgumentOutOfRangeException("heuristicWeight");
			}
			_heuristicWeight = heuristicWeight;
		}

		protected override float GetEstimatedRemainingCost(T state)
		{
			// With weight 2, heuristic 3 and path cost 4, the estimate is 6 and the total is 10.
			return _heuristicWeight * HeuristicCalculator.GetHeuristicCost(state);
		}
	}
}
