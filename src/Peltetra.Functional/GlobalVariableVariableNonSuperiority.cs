/*
 * Tests whether one shared float slot is at most an entry of the state's Variables, and prints
 * itself as "gvN <= vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableNonSuperiority : ICondition {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableNonSuperiority(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Ties pass: gv0 at 5 gives true with v1 at 5 and false with v1 at 4. A NaN operand gives
		/// false, not the negated greater-than result.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] <= state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " <= v" + _variableIndex);
		}
	}
}
