/*
 * Returns the product of one shared float slot and an entry of the state's Variables without
 * storing it, and prints itself as "gvN * vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableMultiplication : IFunction {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableMultiplication(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The shared slot is read at call time, so gv0 at 3 and v1 at 4 give 12, and a later
		/// change to gv0 changes the next result.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] * state.Variables[_variableIndex]);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " * v" + _variableIndex);
		}
	}
}
