/*
 * Returns one shared float slot divided by an entry of the state's Variables and stores nothing.
 * It prints itself as "gvN / vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableDivision : IFunction {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableDivision(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// With gv0 at 6 and v1 at 2 the result is 3. A zero state entry gives infinity or NaN
		/// rather than an exception.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] / state.Variables[_variableIndex]);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " / v" + _variableIndex);
		}
	}
}
