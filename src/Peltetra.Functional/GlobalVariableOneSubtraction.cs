/*
 * Yields the current value of one shared float slot minus one, leaving the slot untouched, and
 * prints itself as "gvN - 1".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneSubtraction : IFunction {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableOneSubtraction(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The slot is read on every call, so a slot holding 4 yields 3.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] - 1f);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " - 1");
		}
	}
}
