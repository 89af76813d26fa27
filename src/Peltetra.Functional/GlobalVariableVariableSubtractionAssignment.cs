/*
 * Subtracts an entry of the state's Variables from one shared float slot in place, and prints
 * itself as "gvN -= vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableSubtractionAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableSubtractionAssignment(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Each application subtracts again from the caller's array, so gv0 at 10 with v1 at 3
		/// becomes 7 and then 4, visible to every object sharing the array.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] -= state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " -= v" + _variableIndex);
		}
	}
}
