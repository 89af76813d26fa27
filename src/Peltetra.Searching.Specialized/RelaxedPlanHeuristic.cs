/*
 * Estimates remaining cost from a relaxed plan: it asks the relaxed planner for a plan from the
 * state, replays the effects of the plan's actions on a copy of the state's variables, and returns
 * how much the cost provider's value rises between the state and that replayed state. The plan's
 * action list is handed back too, which the hill climber uses as its helpful-action filter.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// A kind of heuristic-cost-providing method based on Hoffman's relaxed plan length evaluation technique.
	/// </summary>
	/// <remarks>This class is thread-safe.</remarks>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class RelaxedPlanHeuristic : IStateHeuristicCostProvider<State> {
		private readonly RelaxedPlanner _relaxedPlanner;
		private readonly IStateCostProvider<State> _costCalculator;

		/// <summary>
		/// Initializes a new instance of the <see cref="RelaxedPlanHeuristic"/> class.
		/// </summary>
		/// <param name="relaxedPlanner">A relaxed plan length evaluation facility</param>
		/// <param name="costCalculator">A cost calculation method provider</param>
		public RelaxedPlanHeuristic(RelaxedPlanner relaxedPlanner, IStateCostProvider<State> costCalculator) {
			_relaxedPlanner = relaxedPlanner;
			_costCalculator = costCalculator;
		}

		#region IStateHeuristicCostProvider<State> Members

		public float GetHeuristicCost(State state, out int[] planActionList) {
			var plan = _relaxedPlanner.Plan(state);

			// The action list is handed out before the checks, so the caller receives it even when
			// no plan is found.
			planActionList = plan.PlanActionList;

			if (!plan.PlanFound) {
				// Infinity marks the state as a dead end for callers.
				return float.PositiveInfinity;
			}
			if (plan.PlanLength == 0) {
				// An empty plan gives zero without consulting the cost provider.
				return 0.0F;
			}

			var stateCost = _costCalculator.GetCost(state);
			// The copy has no facts and its own variable array, so effects cannot alter the
			// original; plan length becomes the sum, for example 3 plus a relaxed plan of 4 gives
			// 7.
			var relaxedState = new State(state.Parent, null, State.NoFacts, (float[]) state.Variables.Clone( )) {
				PlanLength = state.PlanLength + plan.PlanLength
			};
			for (var node = plan.FirstPlanNode; node != null; node = node.Next) {
				var action = node.Action;
				var actionEffect = action.Effect;
				if (actionEffect != null) {
					actionEffect.ApplyTo(relaxedState, action);
				}
			}

			// The rise in cost caused by the relaxed plan; a cost of 10 before and 16 after replay
			// gives 6.
			return _costCalculator.GetCost(relaxedState) - stateCost;
		}

		/// <summary>
		/// Same estimate, discarding the action list.
		/// </summary>
		public float GetHeuristicCost(State state) {
			int[] dummy;
			return GetHeuristicCost(state, out dummy);
		}

		#endregion
	}
}
