/*
 * Yields one shared float slot plus one without writing it back, and prints itself as "gvN + 1".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneSum : IFunction {
		private readonly int _globalVariableIndex;
		private readonly float[] _globalVariables;
		
		public GlobalVariableOneSum(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The slot is read fresh on each call, so a slot at 2.5 gives 3.5; an index outside the
		/// array throws IndexOutOfRangeException.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] + 1f);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " + 1");
		}
	}
}
