/*
 * Condition that becomes true once a state's plan length reaches a fixed limit, usable as a stop
 * check such as a goal verifier's break condition.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// Represents a plan-length-based termination condition for search operations.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class PlanLengthCondition : ICondition {
		private readonly int _planLength;

		/// <summary>
		/// Initializes a new instance of the <see cref="PlanLengthCondition"/> class for the given value.
		/// </summary>
		/// <param name="planLength">The limiting plan length.</param>
		public PlanLengthCondition(int planLength) {
			_planLength = planLength;
		}

		#region ICondition Members

		/// <see cref="Peltetra.Core.ICondition.IsTrueIn"/>
		public bool IsTrueIn(State state) {
			// The limit is inclusive: with a limit of 10, a state of length 10 already satisfies
			// it.
			return (state.PlanLength >= _planLength);
		}

		#endregion
	}
}
