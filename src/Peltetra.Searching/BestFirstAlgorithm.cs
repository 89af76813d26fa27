/*
 * Implements the best-first search shared by Dijkstra and A*. Open nodes sit in a BestFirstQueue
 * ordered by N's comparison, and the queue's Nodes dictionary finds a state's open node.
 * closedStates records expanded states. Each loop takes the lowest node, returns it if it is a
 * goal, and otherwise closes it and enqueues or improves its successors. SetCost and UpdateCost
 * are hooks that let subclasses derive extra ordering values. OpenListNodeSucessor is a field so
 * that an override can read the matched open node.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Peltetra.Searching
{
	[Serializable]
	internal class BestFirstAlgorithm<T, N> : ISearchAlgorithm<T> where T : IEquatable<T> where N : BestFirstNode<T, N>, new()
	{
		private readonly IInitialStateProvider<T> _initialStateProvider;
		private readonly IGoalStateVerifier<T> _goalVerifier;
		private readonly IStateSuccessorsProvider<T> _successorsGenerator;
		private readonly IStateCostProvider<T> _costCalculator;
		private readonly IStateParentSetter<T> _parentSetter;
		private readonly IEqualityComparer<T> _equalityComparer;
		/// <summary>
		/// Set by TryGetValue during Search to the open node matching the current successor;
		/// InternalAStarAlgorithm.UpdateCost reads it.
		/// </summary>
		protected N OpenListNodeSucessor;

		internal BestFirstAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateParentSetter<T> parentSetter, IEqualityComparer<T> equalityComparer)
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
			if (costCalculator == null)
			{
				throw new ArgumentNullException("costCalculator");
			}
			if (parentSetter == null)
			{
				throw new ArgumentNullException("parentSetter");
			}
			if (equalityComparer == null)
			{
				throw new ArgumentNullException("equalityComparer");
			}
			_initialStateProvider = initialStateProvider;
			_goalVerifier = goalVerifier;
			_successorsGenerator = successorsGenerator;
			_costCalculator = costCalculator;
			_parentSetter = parentSetter;
			_equalityComparer = equalityComparer;
		}

		/// <summary>
		/// Attaches the search's comparer so that node Equals matches states the same way the
		/// dictionaries do.
		/// </summary>
		private N CreateNode(T state)
		{
			N result = new N();
			result.State = state;
			result.EqualityComparer = _equalityComparer;
			return result;
		}

		/// <summary>
		/// Called once, when a state first enters the open list; the base version only stores the
		/// path cost.
		/// </summary>
		protected virtual void SetCost(N node, float cost)
		{
			node.Cost = cost;
		}

		/// <summary>
		/// Called when an open state is reached at a lower cost, before the queue re-sifts the
		/// node.
		/// </summary>
		protected virtual void UpdateCost(N node, float cost)
		{
			node.Cost = cost;
		}

        public T Search()
		{
			BestFirstQueue<T, N> bestFirstQueue = new BestFirstQueue<T, N>(_equalityComparer);
			IDictionary<T, N> nodes = bestFirstQueue.Nodes;
			IDictionary<T, T> closedStates = new Dictionary<T, T>(_equalityComparer);
			// Clears parent links left from any earlier search before this one starts.
			_parentSetter.Reset();
			T state = _initialStateProvider.GetInitialState();
			N node = CreateNode(state);
			bestFirstQueue.Enqueue(node);
			while (bestFirstQueue.Count > 0)
			{
				node = bestFirstQueue.Dequeue();
				state = node.State;
				// Goals are tested when dequeued, not when generated, so the goal returned is the
				// lowest-ordered node to reach the front.
				if (_goalVerifier.IsGoal(state))
				{
					return state;
				}
				closedStates.Add(state, state);
				IEnumerable<T> successors = _successorsGenerator.GetSuccessors(state);
				foreach (T successor in successors)
				{
					if (!closedStates.ContainsKey(successor))
					{
						_parentSetter.SetParent(successor, state);
						float cost = _costCalculator.GetCost(successor);
						// One open node per state: if the state is already open, it is only
						// improved, never enqueued twice. For example, an open cost of 5 with a
						// new cost of 3 is updated, while a new cost of 7 is ignored.
						if (nodes.TryGetValue(successor, out OpenListNodeSucessor))
						{
							if (cost < OpenListNodeSucessor.Cost)
							{
								// Stores the newly generated instance, which is equal under the
								// comparer but may carry different data.
								OpenListNodeSucessor.State = successor;
								UpdateCost(OpenListNodeSucessor, cost);
								bestFirstQueue.Update(OpenListNodeSucessor);
							}
						}
						else
						{
							N successorNode = CreateNode(successor);
							SetCost(successorNode, cost);
							bestFirstQueue.Enqueue(successorNode);
						}
					}
				}
			}
			// The open list emptied without reaching a goal.
			throw new ResultNotFoundException();
		}
	}

    [Serializable]
    [CLSCompliant(isCompliant: true)]
    public static class WeightedAStarAlgorithmValue
	{
		/// <summary>
		/// Weights below 1 make InternalWeightedAStarAlgorithm throw ArgumentOutOfRangeException.
		/// </summary>
		public const float MinimumHeuristicWeight = 1f;
		/// <summary>
		/// Weight used by the WeightedAStarAlgorithm constructors that take no heuristicWeight.
		/// </summary>
		public const float DefaultHeuristicWeight = 2f;
	}

	[Serializable]
	internal abstract class BestFirstNode<T, N> : IEquatable<N>, IComparable<N> where N : BestFirstNode<T, N>
	{
		internal T State;
		internal IEqualityComparer<T> EqualityComparer;
		internal float Cost;
		/// <summary>
		/// The node's current slot in the BestFirstQueue heap array, kept in step by the queue on
		/// every move.
		/// </summary>
		internal int Index;

		public bool Equals(N other)
		{
			return EqualityComparer.Equals(State, other.State);
		}

        /// <summary>
        /// Maps the subclass's cost difference to -1, 0 or 1, avoiding truncation of small float
        /// differences.
        /// </summary>
        public int CompareTo(N other)
		{
			float costDifference = GetCostDifference(other);
			if (costDifference > 0f)
			{
				return 1;
			}
			if (costDifference < 0f)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Defines the ordering key: path cost for Dijkstra and estimated total cost for A*.
		/// </summary>
		protected abstract float GetCostDifference(N other);

		protected internal BestFirstNode()
		{
		}
	}
}
