/*
 * Tests whether one shared float slot is exactly zero, and prints itself as "gvN == 0".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableZeroEquality : ICondition {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableZeroEquality(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Float equality treats -0 as equal to 0, so both pass, while a tiny leftover such as 1E-7
		/// fails and NaN fails.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] == 0f;
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " == 0");
		}
	}
}
