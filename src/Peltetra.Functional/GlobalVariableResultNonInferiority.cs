/*
 * Tests whether one shared float slot is greater than or equal to another function's result in the
 * given state, and prints itself as "gvN >= (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultNonInferiority : ICondition {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultNonInferiority(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Equal values pass, so a slot of 2 against a result of 2 gives true. Because NaN compares
		/// false, this check is not simply the negation of the strict less-than check.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] >= _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " >= (" + _function.ToString() + ")");
		}
	}
}
