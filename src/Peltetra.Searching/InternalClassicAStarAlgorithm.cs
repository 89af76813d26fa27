/*
 * Classic A*: the remaining-cost estimate is the heuristic value unchanged, so a node's total is
 * its path cost plus the heuristic.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Searching
{
	[Serializable]
	internal sealed class InternalClassicAStarAlgorithm<T> : InternalAStarAlgorithm<T> where T : IEquatable<T>
	{
		internal InternalClassicAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, IEqualityComparer<T> equalityComparer) : base(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, equalityComparer)
		{
		}

		protected override float GetEstimatedRemainingCost(T state)
		{
			// With NullHeuristic this returns 0, so totals equal path costs and ordering matches
			// DijkstraNode.
			return HeuristicCalculator.GetHeuristicCost(state);
		}
	}
}
