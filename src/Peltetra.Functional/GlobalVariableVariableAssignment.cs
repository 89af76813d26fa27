/*
 * Copies an entry of the state's Variables into one slot of the shared float array, and prints
 * itself as "gvN = vM" with both indices.
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableAssignment(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The two indices address different collections, so "gv2 = v0" reads entry 0 of the passed
		/// state and writes slot 2 of the shared array.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] = state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " = v" + _variableIndex);
		}
	}
}
