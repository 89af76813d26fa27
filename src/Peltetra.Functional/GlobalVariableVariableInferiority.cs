/*
 * Tests whether one shared float slot is strictly below an entry of the state's Variables, and
 * prints itself as "gvN < vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableInferiority : ICondition {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableInferiority(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// With v1 at 5, a slot of 4 passes and a slot of 5 fails; NaN on either side gives false.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] < state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " < v" + _variableIndex);
		}
	}
}
