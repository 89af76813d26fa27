/*
 * Returns one shared float slot minus another function's result in the given state and stores
 * nothing. Its text nests the inner function, as in "gv0 - (gv1 + 1)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultSubtraction : IFunction {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultSubtraction(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Order matters because the slot is the left operand: a slot of 10 and a result of 4 give
		/// 6, not -4.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] - _function.GetResultIn(state));
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " - (" + _function.ToString() + ")");
		}
	}
}
