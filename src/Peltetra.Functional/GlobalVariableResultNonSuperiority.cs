/*
 * Tests whether one shared float slot is at most another function's result in the given state, and
 * prints itself as "gvN <= (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultNonSuperiority : ICondition {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultNonSuperiority(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// A slot of 5 gives true against a result of 5 and false against 4. Any NaN operand gives
		/// false, not the opposite of the greater-than check.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] <= _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " <= (" + _function.ToString() + ")");
		}
	}
}
