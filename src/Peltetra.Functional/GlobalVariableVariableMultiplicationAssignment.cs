/*
 * Multiplies one shared float slot in place by an entry of the state's Variables, and prints
 * itself as "gvN *= vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableMultiplicationAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableMultiplicationAssignment(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Repeated application compounds, so gv0 at 2 with v1 at 3 becomes 6 and then 18. A zero
		/// entry sets the slot to 0.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] *= state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " *= v" + _variableIndex);
		}
	}
}
