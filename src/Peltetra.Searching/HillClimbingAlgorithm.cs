/*
 * Performs greedy hill climbing: it keeps a single current state and moves to an unvisited
 * successor with the lowest heuristic. It returns the first successor that passes the goal test.
 * The initial state is not tested as a goal; only successors are. A visited dictionary stops the
 * walk from returning to earlier states. The search fails with ResultNotFoundException when the
 * current state has no unvisited successor or memory runs out.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class HillClimbingAlgorithm<T> : ISearchAlgorithm<T>
	{
		private readonly IInitialStateProvider<T> _initialStateProvider;
		private readonly IGoalStateVerifier<T> _goalVerifier;
		private readonly IStateSuccessorsProvider<T> _successorsGenerator;
		private readonly IStateHeuristicCostProvider<T> _heuristicCalculator;
		private readonly IEqualityComparer<T> _equalityComparer;

		public HillClimbingAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateHeuristicCostProvider<T> heuristicCalculator, IEqualityComparer<T> equalityComparer)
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
			if (equalityComparer == null)
			{
				throw new ArgumentNullException("equalityComparer");
			}
			_initialStateProvider = initialStateProvider;
			_goalVerifier = goalVerifier;
			_successorsGenerator = successorsGenerator;
			_heuristicCalculator = heuristicCalculator;
			_equalityComparer = equalityComparer;
		}

		public HillClimbingAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateHeuristicCostProvider<T> heuristicCalculator) : this(initialStateProvider, goalVerifier, successorsGenerator, heuristicCalculator, EqualityComparer<T>.Default)
		{
		}

        public T Search()
		{
			T current = _initialStateProvider.GetInitialState();
			IDictionary<T, T> visited = new Dictionary<T, T>(_equalityComparer);
			// Reset in effect on each step, because the first unvisited successor is always
			// accepted.
			float bestCost = float.PositiveInfinity;
			bool moved = true;
			try
			{
				while (moved)
				{
					// The current state is always unvisited here, because only unvisited
					// successors become current, so Add does not throw.
					visited.Add(current, current);
					moved = false;
					foreach (T successor in _successorsGenerator.GetSuccessors(current))
					{
						// The goal test runs before the visited check, on every successor in
						// enumeration order.
						if (_goalVerifier.IsGoal(successor))
						{
							return successor;
						}
						if (!visited.ContainsKey(successor))
						{
							float heuristicCost = _heuristicCalculator.GetHeuristicCost(successor);
							// The first candidate is taken even if its cost exceeds the current
							// state's, so the climb can get worse. With successor costs 4, 2 and
							// 3, the walk moves to the state costing 2.
							if (!moved || heuristicCost < bestCost)
							{
								bestCost = heuristicCost;
								current = successor;
								moved = true;
							}
						}
					}
				}
			}
			catch (OutOfMemoryException ex)
			{
				throw new ResultNotFoundException(ex);
			}
			// Reached when a step found no unvisited successor.
			throw new ResultNotFoundException();
		}
	}
}
