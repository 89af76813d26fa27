/*
 * Reports true when one shared float slot differs from an entry of the state's Variables, and
 * prints itself as "gvN != vM".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableVariableInequality : ICondition {
		private readonly int _globalVariableIndex;
		private readonly int _variableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableVariableInequality(int globalVariableIndex, int variableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_variableIndex = variableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// This is the exact negation of float equality: values off by any rounding count as
		/// different, and NaN on either side gives true.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] != state.Variables[_variableIndex];
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " != v" + _variableIndex);
		}
	}
}
