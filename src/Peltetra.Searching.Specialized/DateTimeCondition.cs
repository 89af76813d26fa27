/*
 * Condition that turns true once the local clock reaches a fixed deadline, ignoring the state it
 * is asked about, so it can act as a time-based stop check such as a goal verifier's break
 * condition.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// Represents a DateTime-based termination condition for search operations.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class DateTimeCondition : ICondition {
		private readonly DateTime _dateTime;

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeCondition"/> class.
		/// </summary>
		/// <param name="dateTime">The limiting date.</param>
		public DateTimeCondition(DateTime dateTime) {
			_dateTime = dateTime;
		}

		#region ICondition Members

		/// <see cref="Peltetra.Core.ICondition.IsTrueIn"/>
		public bool IsTrueIn(State state) {
			// Compared against DateTime.Now, and reaching the deadline exactly already counts as
			// true.
			return (DateTime.Now.CompareTo(_dateTime) >= 0);
		}

		#endregion
	}
}
