/*
 * Runs a level-by-level beam search: each level's successors are scored by the heuristic, sorted,
 * and cut to the beam width before becoming the next level. A visited dictionary built on the
 * given comparer stops any state from entering more than one level. Goals are tested when a
 * successor is first generated, so the search returns as soon as one appears. The search ends in
 * ResultNotFoundException when a level yields no new states or memory runs out. BeamSearchNode
 * supplies the heuristic ordering, and BeamSearchAlgorithmValue holds the width limits.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class BeamSearchAlgorithm<T> : ISearchAlgorithm<T>
	{
		private readonly IInitialStateProvider<T> _initialStateProvider;
		private readonly IGoalStateVerifier<T> _goalVerifier;
		private readonly IStateSuccessorsProvider<T> _successorsGenerator;
		private readonly IStateHeuristicCostProvider<T> _heuristicCalculator;
		private readonly IEqualityComparer<T> _equalityComparer;
		/// <summary>
		/// Maximum number of nodes kept per level; the constructor requires at least
		/// MinimumBeamWidth, so 0 or a negative width is rejected.
		/// </summary>
		private int _beamWidth;

		public BeamSearchAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateHeuristicCostProvider<T> heuristicCalculator, int beamWidth, IEqualityComparer<T> equalityComparer)
		{
			if (initialStateProvider == null)
			{
				throw new ArgumentNullException("initialStateProvider");
			}
			if (goalVerifier == null)
			{
				throw new ArgumentNullException("goalVerifier");
			}
			if (successorsGenerator == null)
			{
				throw new ArgumentNullException("successorsGenerator");
			}
			if (heuristicCalculator == null)
			{
				throw new ArgumentNullException("heuristicCalculator");
			}
			if (beamWidth < BeamSearchAlgorithmValue.MinimumBeamWidth)
			{
				throw new ArgumentOutOfRangeException("beamWidth");
			}
			if (equalityComparer == null)
			{
				throw new ArgumentNullException("equalityComparer");
			}
			_initialStateProvider = initialStateProvider;
			_goalVerifier = goalVerifier;
			_successorsGenerator = successorsGenerator;
			_heuristicCalculator = heuristicCalculator;
			_beamWidth = beamWidth;
			_equalityComparer = equalityComparer;
		}

		public BeamSearchAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateHeuristicCostProvider<T> heuristicCalculator, int beamWidth) : this(initialStateProvider, goalVerifier, successorsGenerator, heuristicCalculator, beamWidth, EqualityComparer<T>.Default)
		{
		}

		/// <summary>
		/// Uses DefaultBeamWidth, 2, and the default equality comparer.
		/// </summary>
		public BeamSearchAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateHeuristicCostProvider<T> heuristicCalculator) : this(initialStateProvider, goalVerifier, successorsGenerator, heuristicCalculator, BeamSearchAlgorithmValue.DefaultBeamWidth, EqualityComparer<T>.Default)
		{
		}

		public BeamSearchAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateHeuristicCostProvider<T> heuristicCalculator, IEqualityComparer<T> equalityComparer) : this(initialStateProvider, goalVerifier, successorsGenerator, heuristicCalculator, BeamSearchAlgorithmValue.DefaultBeamWidth, equalityComparer)
		{
		}

        public T Search()
		{
			T state = _initialStateProvider.GetInitialState();
			// The initial state is tested before any successors are generated, so a goal start
			// returns at once.
			if (_goalVerifier.IsGoal(state))
			{
				return state;
			}
			// Used as a set: each key maps to itself.
			IDictionary<T, T> visited = new Dictionary<T, T>(_equalityComparer);
			List<BeamSearchNode<T>> currentLevel = new List<BeamSearchNode<T>>();
			List<BeamSearchNode<T>> nextLevel = new List<BeamSearchNode<T>>();
			// The single-argument constructor leaves the heuristic at 0; that value is never
			// compared, because the node is alone in its level.
			currentLevel.Add(new BeamSearchNode<T>(state));
			visited.Add(state, state);
			try
			{
				while (currentLevel.Count > 0)
				{
					foreach (BeamSearchNode<T> node in currentLevel)
					{
						state = node.State;
						foreach (T successor in _successorsGenerator.GetSuccessors(state))
						{
							// Skips states already seen at this or an earlier level, including
							// states pruned from earlier levels, which are never reconsidered.
							if (!visited.ContainsKey(successor))
							{
								visited.Add(successor, successor);
								// The first goal found while generating is returned, even if other
								// successors would have a lower heuristic.
								if (_goalVerifier.IsGoal(successor))
								{
									return successor;
								}
								nextLevel.Add(new BeamSearchNode<T>(successor, _heuristicCalculator.GetHeuristicCost(successor)));
							}
						}
					}
					// Clearing lets this list serve as the empty buffer for the next level after
					// the swap.
					currentLevel.Clear();
					// Ascending heuristic order through BeamSearchNode.CompareTo; List.Sort is
					// unstable, so the order of equal-cost nodes is not fixed.
					nextLevel.Sort();
					int count = nextLevel.Count;
					// With width 2 and 5 successors, RemoveRange(2, 3) keeps the 2 cheapest.
					if (count > _beamWidth)
					{
						nextLevel.RemoveRange(_beamWidth, count - _beamWidth);
					}
					// Swaps the two lists instead of allocating new ones each level.
					List<BeamSearchNode<T>> swap = nextLevel;
					nextLevel = currentLevel;
					currentLevel = swap;
				}
			}
			catch (OutOfMemoryException ex)
			{
				throw new ResultNotFoundException(ex);
			}
			// Reached when a level produced no unvisited successors, for example when every
			// successor was already seen.
			throw new ResultNotFoundException();
		}
	}
	[Serializable]
	internal sealed class BeamSearchNode<T> : IComparable<BeamSearchNode<T>>
	{
		internal readonly T State;
		private readonly float _estimatedRemainingCost;

		internal BeamSearchNode(T state)
		{
			State = state;
		}

		internal BeamSearchNode(T state, float estimatedRemainingCost)
		{
			State = state;
			_estimatedRemainingCost = estimatedRemainingCost;
		}

		/// <summary>
		/// Returns the sign of the difference rather than casting it: a difference of 0.4 would
		/// truncate to 0. A NaN difference fails both tests and returns 0.
		/// </summary>
		public int CompareTo(BeamSearchNode<T> other)
		{
			float difference = _estimatedRemainingCost - other._estimatedRemainingCost;
			if (difference > 0f)
			{
				return 1;
			}
			if (difference < 0f)
			{
				return -1;
			}
			return 0;
		}
	}
	[Serializable]
    [CLSCompliant(isCompliant: true)]
    public static class BeamSearchAlgorithmValue
	{
		/// <summary>
		/// Smallest beam width the constructor accepts.
		/// </summary>
		public const int MinimumBeamWidth = 1;
		/// <summary>
		/// Width used by the constructors that take no beamWidth.
		/// </summary>
		public const int DefaultBeamWidth = 2;
	}
}
