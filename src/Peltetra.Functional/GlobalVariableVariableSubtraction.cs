/*
 * Returns one shared float slot minus an entry of the state's Variables without storing anything,
 * and prints itself as "gvN - vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableSubtraction : IFunction {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableSubtraction(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The shared slot is the left operand, so gv0 at 10 and v1 at 3 give 7, not -3.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] - state.Variables[_variableIndex]);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " - v" + _variableIndex);
		}
	}
}
