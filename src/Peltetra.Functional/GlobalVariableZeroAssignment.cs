/*
 * Resets one slot of the shared float array to zero when applied, and prints itself as "gvN = 0".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableZeroAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableZeroAssignment(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// This writes into the caller's array, so any value, including NaN or infinity, becomes 0
		/// for every object sharing it.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] = 0f;
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " = 0");
		}
	}
}
