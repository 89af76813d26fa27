/*
 * Checks whether one shared float slot exactly equals another function's result in the given
 * state, and prints itself as "gvN == (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultEquality : ICondition {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultEquality(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The float comparison has no tolerance, so a result of 2.9999998 does not match a slot of
		/// 3, and a NaN on either side gives false.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] == _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " == (" + _function.ToString() + ")");
		}
	}
}
