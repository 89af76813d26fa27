/*
 * Decrements one slot of the caller's float array in place each time it is applied, and prints
 * itself as "gvN -= 1".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneSubtractionAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableOneSubtractionAssignment(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The array is held by reference, so every holder of the same array sees the change:
		/// applying twice to a slot holding 5 leaves 3.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex]--;
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " -= 1");
		}
	}
}
