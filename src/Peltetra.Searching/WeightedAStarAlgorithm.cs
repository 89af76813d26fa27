/*
 * Provides weighted A* as a public wrapper. The constructor builds an
 * InternalWeightedAStarAlgorithm, and Search forwards to it. Argument exceptions from the inner
 * constructors pass out to the caller. Memory exhaustion during search becomes
 * ResultNotFoundException. Shorter constructors fill in the default weight of 2 and the default
 * equality comparer.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class WeightedAStarAlgorithm<T> : ISearchAlgorithm<T> where T : IEquatable<T>
	{
		/// <summary>
		/// The weighted engine that holds argument checks and search logic.
		/// </summary>
		private readonly InternalWeightedAStarAlgorithm<T> _internalAlgorithm;

		/// <summary>
		/// Throws ArgumentNullException for a null argument, or ArgumentOutOfRangeException for a
		/// heuristicWeight below MinimumHeuristicWeight (1).
		/// </summary>
		public WeightedAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, float heuristicWeight, IEqualityComparer<T> equalityComparer)
		{
			try
			{
				_internalAlgorithm = new InternalWeightedAStarAlgorithm<T>(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, heuristicWeight, equalityComparer);
			}
			catch (ArgumentNullException innerException)
			{
				throw innerException;
			}
			catch (ArgumentOutOfRangeException outOfRangeException)
			{
				throw outOfRangeException;
			}
		}

		/// <summary>
		/// Uses EqualityComparer&lt;T&gt;.Default for matching states.
		/// </summary>
		public WeightedAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, float heuristicWeight) : this(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, heuristicWeight, EqualityComparer<T>.Default)
		{
		}

		/// <summary>
		/// Uses DefaultHeuristicWeight, 2, with the given comparer.
		/// </summary>
		public WeightedAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, IEqualityComparer<T> equalityComparer) : this(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, WeightedAStarAlgorithmValue.DefaultHeuristicWeight, equalityComparer)
		{
		}

		/// <summary>
		/// Uses weight 2 and the default equality comparer.
		/// </summary>
		public WeightedAStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter) : this(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, WeightedAStarAlgorithmValue.DefaultHeuristicWeight, EqualityComparer<T>.Default)
		{
		}

		/// <summary>
		/// Returns the first goal dequeued by weighted total-cost order; a larger weight makes the
		/// search favor the heuristic estimate over path cost.
		/// </summary>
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
				// Out-of-memory during search becomes ResultNotFoundException, with the original
				// exception passed to its constructor.
				throw new ResultNotFoundException(ex);
			}
		}
	}
}
