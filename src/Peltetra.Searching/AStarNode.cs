/*
 * Open-list node for A* that compares nodes by estimated total cost, path cost plus estimate,
 * rather than by path cost alone.
 */
using System;

namespace Peltetra.Searching
{
	[Serializable]
	internal sealed class AStarNode<T> : BestFirstNode<T, AStarNode<T>>
	{
		internal float EstimatedTotalCost;
		internal float EstimatedRemainingCost;

		public AStarNode()
		{
		}

		protected override float GetCostDifference(AStarNode<T> other)
		{
			return EstimatedTotalCost - other.EstimatedTotalCost;
		}
	}
}
