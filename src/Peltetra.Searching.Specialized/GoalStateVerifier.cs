/*
 * Decides whether a state is a goal in three steps: an optional break condition that accepts at
 * once, a word-by-word check that every goal fact bit is set in the state, and an optional extra
 * condition checked only after the facts pass. The shorter constructors pass null for whichever
 * condition is left out, and null conditions are skipped. With DateTimeCondition or
 * PlanLengthCondition as the break condition, a search can stop early on time or plan length by
 * accepting the current state as a goal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// Default implementation of the <see cref="Peltetra.Core.IGoalStateVerifier&lt;State&gt;"/> interface
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class GoalStateVerifier : IGoalStateVerifier<State> {
		/// <summary>
		/// Constant value set for no break condition.
		/// </summary>
		public const ICondition NoBreakCondition = null;

		/// <summary>
		/// Constant value set for no goal condition.
		/// </summary>
		public const ICondition NoGoalCondition = null;

		/// <summary>
		/// Constant value set for no goal fact set.
		/// </summary>
		public static readonly int[] NoGoalFacts = new int[0];

		private readonly ICondition _breakCondition;
		/// <summary>
		/// Bitmask words aligned with State.Facts, so word i is tested against the state's word i;
		/// an empty array passes every state at the fact step.
		/// </summary>
		private readonly int[] _goalFacts;
		private readonly ICondition _goalCondition;

		/// <summary>
		/// Initializes a new instance of the <see cref="GoalStateVerifier"/> class.
		/// </summary>
		/// <param name="breakCondition">A break condition. If this condition is true, the verification process terminates immediately with true answer.</param>
		/// <param name="goalFacts">An int array containing fact bitmasks of which all should be present in a state to identify it as a valid goal.</param>
		/// <param name="goalCondition">If fact verification is true, this condition is also checked to verify the goal.</param>
		/// <remarks>The goal check succeeds if the break condition holds; otherwise it fails if a state fails the fact- or goal- conditions.</remarks>
		public GoalStateVerifier(ICondition breakCondition, int[] goalFacts, ICondition goalCondition) {
			_breakCondition = breakCondition;
			_goalFacts = goalFacts;
			_goalCondition = goalCondition;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GoalStateVerifier"/> class.
		/// </summary>
		/// <param name="goalFacts">An int array containing fact bitmasks of which all should be present in a state to identify it as a valid goal.</param>
		/// <param name="goalCondition">If fact verification is true, this condition is also checked to verify the goal.</param>
		/// <remarks>The goal check fails if a state fails the fact- or goal- conditions.</remarks>
		public GoalStateVerifier(int[] goalFacts, ICondition goalCondition)
			: this(null, goalFacts, goalCondition) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="GoalStateVerifier"/> class.
		/// </summary>
		/// <param name="breakCondition">A break condition. If this condition is true, the verification process terminates immediately with true answer.</param>
		/// <param name="goalFacts">An int array containing fact bitmasks of which all should be present in a state to identify it as a valid goal.</param>
		/// <remarks>The goal check succeeds if the break condition holds; otherwise it fails if a state fails the fact conditions.</remarks>
		public GoalStateVerifier(ICondition breakCondition, int[] goalFacts)
			: this(breakCondition, goalFacts, null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="GoalStateVerifier"/> class.
		/// </summary>
		/// <param name="goalFacts">An int array containing fact bitmasks of which all should be present in a state to identify it as a valid goal.</param>
		/// <remarks>The goal check fails if a state fails the fact conditions.</remarks>
		public GoalStateVerifier(int[] goalFacts)
			: this(null, goalFacts, null) { }

		#region IGoalStateVerifier<State> Members

		public bool IsGoal(State state) {
			if (_breakCondition != null) {
				// The break condition is checked before any facts, so when true it accepts states
				// that lack goal facts.
				if (_breakCondition.IsTrueIn(state)) {
					return true;
				}
			}
			var stateFacts = state.Facts;
			var i = 0;
			foreach (var goalFact in _goalFacts) {
				// Every bit of the goal word must be present; goal 0b1010 passes with state word
				// 0b1110 and fails with 0b1000. The state's fact array needs at least as many
				// words as _goalFacts.
				if ((goalFact & stateFacts[i]) != goalFact) {
					return false;
				}
				i++;
			}
			if (_goalCondition != null) {
				// Consulted only after every fact word passed, and its answer is final.
				return _goalCondition.IsTrueIn(state);
			}
			// Without a goal condition the fact check alone decides.
			return true;
		}

		#endregion
	}
}
