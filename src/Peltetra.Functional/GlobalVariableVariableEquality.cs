/*
 * Checks whether one shared float slot exactly equals an entry of the state's Variables, and
 * prints itself as "gvN == vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableEquality : ICondition {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableEquality(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// No tolerance is applied, so values that differ only by rounding compare unequal, and NaN
		/// on either side gives false.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] == state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " == v" + _variableIndex);
		}
	}
}
