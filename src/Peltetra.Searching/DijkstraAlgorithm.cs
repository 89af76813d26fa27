/*
 * Provides Dijkstra search as a public wrapper around BestFirstAlgorithm with DijkstraNode.
 * DijkstraNode orders open states only by the value from the cost provider, with no heuristic.
 * Argument checks come from the inner constructor, and Search turns memory exhaustion into
 * ResultNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class DijkstraAlgorithm<T> : ISearchAlgorithm<T> where T : IEquatable<T>
	{
		private readonly BestFirstAlgorithm<T, DijkstraNode<T>> _internalAlgorithm;

		public DijkstraAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateParentSetter<T> parentSetter, IEqualityComparer<T> equalityComparer)
		{
			try
			{
				_internalAlgorithm = new BestFirstAlgorithm<T, DijkstraNode<T>>(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, parentSetter, equalityComparer);
			}
			catch (ArgumentNullException innerException)
			{
				throw innerException;
			}
		}

		/// <summary>
		/// Uses EqualityComparer&lt;T&gt;.Default for matching states.
		/// </summary>
		public DijkstraAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateParentSetter<T> parentSetter) : this(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, parentSetter, EqualityComparer<T>.Default)
		{
		}

        public T Search()
		{
			try
			{
				return _internalAlgorithm.Search();
			}
			catch (ResultNotFoundException innerException)
			{
				throw innerException;
			}
			catch (OutOfMemoryException ex)
			{
				// Out-of-memory during search is reported as ResultNotFoundException, with the
				// original exception passed in.
				throw new ResultNotFoundException(ex);
			}
		}
	}
	[Serializable]
	internal sealed class DijkstraNode<T> : BestFirstNode<T, DijkstraNode<T>>
	{
		public DijkstraNode()
		{
		}

		/// <summary>
		/// Nodes with costs 3 and 5 give -2, so the cost-3 node leaves the queue first.
		/// </summary>
		protected override float GetCostDifference(DijkstraNode<T> other)
		{
			return Cost - other.Cost;
		}
	}
}
