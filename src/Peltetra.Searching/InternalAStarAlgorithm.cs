/*
 * Adds A* ordering to best-first search. On first insertion, SetCost stores the path cost, asks
 * the subclass for a remaining-cost estimate, and sets the total to cost plus estimate. On
 * improvement, UpdateCost reuses the stored estimate. Subclasses choose how the estimate is made.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Searching
{
	[Serializable]
	internal abstract class InternalAStarAlgorithm<T> : BestFirstAlgorithm<T, AStarNode<T>> where T : IEquatable<T>
	{
		protected readonly IStateHeuristicCostProvider<T> HeuristicCalculator;

		protected internal InternalAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, IEqualityComparer<T> equalityComparer) : base(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, parentSetter, equalityComparer)
		{
			if (heuristicCalculator == null)
			{
				throw new ArgumentNullException("heuristicCalculator");
			}
			HeuristicCalculator = heuristicCalculator;
		}

		protected override void SetCost(AStarNode<T> node, float cost)
		{
			node.Cost = cost;
			float estimatedRemainingCost = GetEstimatedRemainingCost(node.State);
			node.EstimatedRemainingCost = estimatedRemainingCost;
			node.EstimatedTotalCost = cost + estimatedRemainingCost;
		}

		protected override void UpdateCost(AStarNode<T> node, float cost)
		{
			node.Cost = cost;
			// Reads the estimate from the open node that the base loop put in
			// OpenListNodeSucessor, which is the node being updated, so the heuristic is not
			// called again. With an estimate of 4 and a cost that drops from 10 to 7, the total
			// goes from 14 to 11.
			node.EstimatedTotalCost = cost + OpenListNodeSucessor.EstimatedRemainingCost;
		}

		protected abstract float GetEstimatedRemainingCost(T state);
	}
}
