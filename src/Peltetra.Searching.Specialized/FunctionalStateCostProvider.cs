/*
 * Adapts an IFunction into a state cost provider by returning the function's value in the given
 * state; the relaxed-plan heuristic calls such a provider on a state and on its replayed copy and
 * takes the difference.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// This class provides cost information that uses an approximation function created for
	/// measuring the cost of the given state.
	/// This cost provider method can be used for example when doing a forward-search which tries to find a goal that maximizes a function.
	/// </summary>
	/// <remarks>This class is thread-safe.</remarks>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class FunctionalStateCostProvider : IStateCostProvider<State> {
		private readonly IFunction _function;

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionalStateCostProvider"/> class.
		/// </summary>
		/// <param name="function">The function to be used as the provider.</param>
		public FunctionalStateCostProvider(IFunction function) {
			_function = function;
		}

		#region IStateCostProvider<State> Members

		/// <summary>
		/// Nothing is cached, so each call evaluates the function again for the state.
		/// </summary>
		public float GetCost(State state) {
			return _function.GetResultIn(state);
		}

		#endregion
	}
}
