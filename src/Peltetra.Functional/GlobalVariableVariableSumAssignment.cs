/*
 * Adds an entry of the state's Variables to one shared float slot in place, and prints itself as
 * "gvN += vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableSumAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableSumAssignment(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The sum is stored in the caller's array and accumulates: gv0 at 1 with v1 at 2 becomes 3
		/// after one application and 5 after two.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] += state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " += v" + _variableIndex);
		}
	}
}
