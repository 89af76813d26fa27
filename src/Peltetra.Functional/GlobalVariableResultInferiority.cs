/*
 * Tests whether one shared float slot is strictly less than another function's result in the given
 * state, and prints itself as "gvN < (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultInferiority : ICondition {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultInferiority(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Equal values give false, so a slot of 2 against a result of 2 fails while a slot of 1.5
		/// passes; NaN on either side gives false.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] < _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " < (" + _function.ToString() + ")");
		}
	}
}
