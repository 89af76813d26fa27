/*
 * Reports true when one shared float slot is anything other than exactly zero, and prints itself
 * as "gvN != 0".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableZeroInequality : ICondition {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableZeroInequality(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Both 0 and -0 give false, while any nonzero value, however small, gives true, and so
		/// does NaN.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] != 0f;
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " != 0");
		}
	}
}
