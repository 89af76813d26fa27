/*
 * Searches forward from the initial state by enforced hill climbing: from the current state it runs
 * a breadth-first round until it finds a state that the goal verifier accepts or whose relaxed-plan
 * estimate is strictly below the best so far, jumps there, and repeats until the goal verifier
 * accepts. Each round first expands only helpful actions, those flagged in the last relaxed plan's
 * action list, and if that fails retries with every applicable action. The open list is a singly
 * linked chain of nodes, and a visited dictionary shared across all rounds of one Search keeps any
 * state from being queued twice, but for those of a failed helpful-only round, which the retry
 * queues again. The best estimate and the helpful-action list are fields overwritten by every
 * heuristic call, so their values depend on call order.
 */
using System;
using System.Collections.Generic;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// A forward-direction search algorithm based on Enforced Hill Climbing strategy.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class EnforcedHillClimbingAlgorithm : ISearchAlgorithm<State> {
		private readonly IInitialStateProvider<State> _initialStateProvider;
		private readonly IGoalStateVerifier<State> _goalVerifier;
		private readonly IStateCostProvider<State> _costCalculator;
		private readonly RelaxedPlanHeuristic _heuristicCalculator;

		private readonly ActionSelector _actionSelector;
		private readonly IDictionary<State, State> _visitedStates;

		private readonly Action[] _actions;
		private readonly int _actionCount;
		private readonly int[] _goals;
		private readonly int _goalCount;
		private readonly int _goalsLength;

		private int[] _relaxedPlanActionList;
		private bool _useHelpfulActionsOnly;

		private EnforcedHillClimbingNode _openListFirstNode;

		private float _estimatedRemainingCost;

		public EnforcedHillClimbingAlgorithm(IInitialStateProvider<State> initialStateProvider,
			IGoalStateVerifier<State> goalVerifier, IStateCostProvider<State> costCalculator,
			int factCount, Action[] actions, int operatorCount, int[] preconditionCounts, int[] actionCounts,
			int[][][][] actionActivationTable,
			int goalCount, int[] goals, IEqualityComparer<State> equalityComparer) {
			_initialStateProvider = initialStateProvider;
			_goalVerifier = goalVerifier;
			_costCalculator = costCalculator;

			// The relaxed planner and the action selector are built from the same actions,
			// actionCounts and activation table; their bit lists are ANDed word by word later, so
			// bit i in both must mean actions[i].
			var relaxedPlanner = new RelaxedPlanner(factCount, actions, operatorCount, actionCounts, actionActivationTable, goalCount, goals);
			_heuristicCalculator = new RelaxedPlanHeuristic(relaxedPlanner, _costCalculator);

			_actions = actions;
			_actionCount = _actions.Length;
			_actionSelector = new ConjunctionActionSelector(operatorCount, preconditionCounts, _actionCount, actionCounts,
				actionActivationTable);
			// Duplicate detection depends entirely on this comparer; the shorter constructor
			// passes EqualityComparer<State>.Default.
			_visitedStates = new Dictionary<State, State>( equalityComparer);

			_goals = goals;
			_goalCount = goalCount;
			_goalsLength = _goals.Length;
		}

		public EnforcedHillClimbingAlgorithm(IInitialStateProvider<State> initialStateProvider,
			IGoalStateVerifier<State> goalVerifier, IStateCostProvider<State> costCalculator,
			int factCount, Action[] actions, int operatorCount, int[] preconditionCounts, int[] actionCounts,
			int[][][][] actionActivationTable,
			int goalCount, int[] goals)
			: this(initialStateProvider, goalVerifier, costCalculator, factCount, actions, operatorCount, preconditionCounts, actionCounts,
				actionActivationTable, goalCount, goals, EqualityComparer<State>.Default) { }

		/// <summary>
		/// Returns false for a state already seen, relying on Dictionary.Add throwing
		/// ArgumentException for a duplicate key.
		/// </summary>
		private bool AddToVisited(State state) {
			var result = true;
			try {
				_visitedStates.Add(state, state);
			}
			catch (ArgumentException) {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Collects the ids of goal facts true in the state, with id = word * 32 + bit; for example
		/// bit 3 set in both the state's and the goal's word 1 gives id 35. The result is sorted
		/// for the binary search in Deletes.
		/// </summary>
		private int[] ExtractGoalIds(State state) {
			var goalIds = new List<int>( );
			var facts = state.Facts;
			int value;
			int valueId = 0, flagId;
			for (var i = 0; i < _goalsLength; i++) {
				if ((value = (facts[i] & _goals[i])) != 0) {
					for (flagId = 0; flagId < 32; flagId++) {
						if ((value & (1 << flagId)) != 0) {
							goalIds.Add(valueId);
						}
						valueId++;
					}
				}
				else {
					// A word with no shared bits still advances the id by 32 so later ids stay
					// aligned with their word index.
					valueId += 32;
				}
			}
			var result = goalIds.ToArray( );
			Array.Sort(result);
			return result;
		}

		/// <summary>
		/// True when any fact the action deletes is one of the given goal ids; goalIds must be
		/// sorted for the binary search.
		/// </summary>
		private static bool Deletes(Action action, int[] goalIds) {
			var deletions = action.Deletions;
			foreach (var fact in deletions) {
				if (Array.BinarySearch<int>(goalIds, fact) >= 0) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends a node only when the state is new to the visited set; the two references
		/// describe a local chain being built by the caller.
		/// </summary>
		private void AddToOpenList(State state, ref EnforcedHillClimbingNode firstOpenListNode,
			ref EnforcedHillClimbingNode lastOpenListNode) {
			if (AddToVisited(state)) {
				var node = new EnforcedHillClimbingNode(state);
				if (firstOpenListNode == null) {
					firstOpenListNode = node;
				}
				else {
					lastOpenListNode.Next = node;
				}
				lastOpenListNode = node;
			}
		}

		/// <summary>
		/// Builds a chain of unseen successors of the state, then appends it to the end of the
		/// shared open list. With useAddedGoalDeletion set, it returns false as soon as a selected
		/// action would delete a goal fact already true in the state, and the chain built so far is
		/// dropped and its states taken out of the visited set.
		/// </summary>
		private bool AddSuccessorsToOpenList(State state, bool useAddedGoalDeletion) {
			EnforcedHillClimbingNode firstOpenListNode = null;
			EnforcedHillClimbingNode lastOpenListNode = null;

			var goalIds = ExtractGoalIds(state);
			var hasGoalIds = (goalIds.Length > 0);
			var actionId = 0;
			// The loop length comes from the relaxed plan's action list even when helpful-only
			// mode is off, so both lists must have at least that many words.
			var actionSelectionListLength = _relaxedPlanActionList.Length;
			int value;
			Action action;
			var actionSelectionList = _actionSelector.GetActionSelectionList(state);
			for (var i = 0; i < actionSelectionListLength; i++) {
				if (_useHelpfulActionsOnly) {
					// Keeps only actions that are both selected and in the last relaxed plan; for
					// example 0b0110 & 0b0011 leaves only action 1 of that word.
					value = actionSelectionList[i] & _relaxedPlanActionList[i];
				}
				else {
					value = actionSelectionList[i];
				}
				if (value != 0) {
					// Stopping at _actionCount ignores padding bits in the last word.
					for (var flagId = 0; ((flagId < 32) && (actionId < _actionCount));
						actionId++, flagId++) {
						if (((value & (1 << flagId)) != 0) && _actions[actionId].IsApplicableTo(state)) {
							action = _actions[actionId];
							if (useAddedGoalDeletion) {
								if (hasGoalIds && Deletes(action, goalIds)) {
									for (var node = firstOpenListNode; node != null; node = node.Next) {
										_visitedStates.Remove(node.State);
									}
									return false;
								}
							}
							AddToOpenList(action.ApplyTo(state), ref firstOpenListNode, ref lastOpenListNode);
						}
					}
				}
				else {
					// Skipping a zero word by 32 keeps actionId aligned with the word index.
					actionId += 32;
				}
			}
			// Walks to the tail of the shared list on every call, so appending costs time linear
			// in the list's length.
			if (_openListFirstNode == null) {
				_openListFirstNode = firstOpenListNode;
			}
			else {
				var lastNode = _openListFirstNode;
				while (lastNode.Next != null) {
					lastNode = lastNode.Next;
				}
				lastNode.Next = firstOpenListNode;
			}
			return true;
		}

		/// <summary>
		/// Removes and returns the front state, or null when the list is empty.
		/// </summary>
		private State ExtractFirstFromOpenList() {
			State result = null;
			if (_openListFirstNode != null) {
				result = _openListFirstNode.State;
				_openListFirstNode = _openListFirstNode.Next;
			}
			return result;
		}

		/// <summary>
		/// One breadth-first round: clears the open list but keeps the visited set, expands the state
		/// without goal-deletion pruning, then evaluates queued states in FIFO order. The first that
		/// is a goal or whose estimate is strictly below _estimatedRemainingCost is returned and its
		/// estimate becomes the new bound; with bound 5 and successors scoring 5, 6 and 4, the third
		/// is returned and the bound becomes 4. Each evaluation overwrites _relaxedPlanActionList, so
		/// a successor's own relaxed plan picks the helpful actions used to expand it.
		/// </summary>
		private State SearchForBetterState(State state) {
			float successorHeuristicCost;
			State successor = null;
			_openListFirstNode = null;
			if (AddSuccessorsToOpenList(state, false)) {
				successor = ExtractFirstFromOpenList( );

				while (successor != null) {
					successorHeuristicCost = _heuristicCalculator.GetHeuristicCost(successor, out _relaxedPlanActionList);
					if (successorHeuristicCost < _estimatedRemainingCost || _goalVerifier.IsGoal(successor)) {
						_estimatedRemainingCost = successorHeuristicCost;
						return successor;
					}
					// An infinite estimate means no relaxed plan exists, so that state is treated
					// as a dead end and not expanded; the false result of the pruned expansion
					// below is not checked, and such a successor simply adds no children.
					if (!(float.IsPositiveInfinity(successorHeuristicCost))) {
						AddSuccessorsToOpenList(successor, true);
					}

					successor = ExtractFirstFromOpenList( );
				}
			}
			return null;
		}

		#region ISearchAlgorithm<State> Members

		/// <see cref="Peltetra.Core.ISearchAlgorithm&lt;State&gt;.Search()"/>
		public State Search() {
			// With no goals the search refuses to run instead of returning the initial state.
			if (_goalCount == 0) {
				throw new ResultNotFoundException();
			}

			var state = _initialStateProvider.GetInitialState( );
			// The visited set is cleared once per Search and seeded with the initial state so it
			// is never queued again.
			_visitedStates.Clear( );
			_visitedStates.Add(state, state);
			try {
				if (!_goalVerifier.IsGoal(state)) {
					// This also fills _relaxedPlanActionList, which the first helpful-only round
					// needs.
					_estimatedRemainingCost = _heuristicCalculator.GetHeuristicCost(state, out _relaxedPlanActionList);

					do {
						// Algoritmada ilk önce goal durumunu false yapmadan en uygun helpful actionları seçmeye çalış.
						_useHelpfulActionsOnly = true;
						var visitedStates = new List<State>(_visitedStates.Keys);

						var successor = SearchForBetterState(state);
						if (successor == null) {
							// Eğer yukarıdaki kısım sonuç üretmezse helpful olmayan actionlarıda kullanarak ara.
							// Pddl'deki FF kısmı
							_useHelpfulActionsOnly = false;
							// The visited set goes back to what it held before the failed helpful
							// round, so the states that round reached are searched again here.
							_visitedStates.Clear( );
							foreach (var visitedState in visitedStates) {
								_visitedStates.Add(visitedState, visitedState);
							}
							successor = SearchForBetterState(state);
						}
						if (successor == null) {
							// Both rounds exhausted their open lists without finding a lower
							// estimate.
							throw new ResultNotFoundException();
						}

						state = successor;
					} while (!_goalVerifier.IsGoal(state));
				}
			}
			catch (ResultNotFoundException) {
				throw;
			}
			catch (OutOfMemoryException e) {
				// Running out of memory is reported as a failed search, wrapping the original
				// exception.
				throw new ResultNotFoundException(e);
			}

			return state;
		}

		#endregion
	}
}
