/*
 * Divides one shared float slot in place by an entry of the state's Variables, and prints itself
 * as "gvN /= vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableDivisionAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableDivisionAssignment(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Each application divides again, so gv0 at 8 with v1 at 2 becomes 4 and then 2. A zero
		/// entry stores infinity or NaN in the shared slot.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] /= state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " /= v" + _variableIndex);
		}
	}
}
