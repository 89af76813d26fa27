/*
 * Increments one slot of the shared float array in place when applied, and prints itself as "gvN
 * += 1".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneSumAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableOneSumAssignment(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// This changes the caller's array, so conditions built on the same array see the new
		/// value: 0 becomes 1.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex]++;
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " += 1");
		}
	}
}
