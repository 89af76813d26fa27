/*
 * Multiplies one shared float slot by another function's result in the given state and returns the
 * product without storing it. Its text is "gvN * (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultMultiplication : IFunction {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultMultiplication(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The inner function is evaluated on every call, so a nested chain evaluates each level
		/// once per call: a slot of 3 times a result of 4 returns 12.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] * _function.GetResultIn(state));
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " * (" + _function.ToString() + ")");
		}
	}
}
