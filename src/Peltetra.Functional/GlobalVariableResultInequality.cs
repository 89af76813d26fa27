/*
 * Reports true when one shared float slot differs from another function's result in the given
 * state. Its text is "gvN != (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultInequality : ICondition {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultInequality(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// This is the exact negation of float equality. A NaN on either side gives true, and
		/// values that differ only by rounding, such as 3 and 2.9999998, also count as different.
		/// </summary>
		public bool IsTrueIn(State state) {
			return _globalVariables[_globalVariableIndex] != _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " != (" + _function.ToString() + ")");
		}
	}
}
