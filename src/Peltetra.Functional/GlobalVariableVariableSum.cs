/*
 * Returns one shared float slot plus an entry of the state's Variables, leaving both unchanged,
 * and prints itself as "gvN + vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableSum : IFunction {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableSum(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Both values are read at call time, so gv0 at 1.5 and v2 at 2 give 3.5.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] + state.Variables[_variableIndex]);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " + v" + _variableIndex);
		}
	}
}
