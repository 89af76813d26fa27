/*
 * Overwrites one shared float slot with the result of another function evaluated in the given
 * state. Its text is "gvN = (inner text)", with the inner function's own text nested in
 * parentheses.
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultAssignment(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The inner function runs before the store, so it may read this same slot: with gv0 at 2
		/// and an inner "gv0 + 1", gv0 becomes 3.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] = _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " = (" + _function.ToString() + ")");
		}
	}
}
