/*
 * Divides one shared float slot by another function's result in the given state and returns the
 * quotient without storing it. The text nests the inner function, as in "gv1 / (gv2 + 1)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultDivision : IFunction {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultDivision(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Float division by zero does not throw: 6 over 2 gives 3, 6 over 0 gives positive
		/// infinity, and 0 over 0 gives NaN.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] / _function.GetResultIn(state));
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " / (" + _function.ToString() + ")");
		}
	}
}
