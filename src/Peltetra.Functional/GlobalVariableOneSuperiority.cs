/*
 * Tests whether one shared float slot is strictly greater than one, and prints itself as "gvN >
 * 1".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneSuperiority : ICondition {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableOneSuperiority(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The comparison is strict, so 1 gives false and 1.0001 gives true; NaN gives false.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] > 1f;
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " > 1");
		}
	}
}
