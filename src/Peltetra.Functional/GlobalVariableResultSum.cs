/*
 * Returns one shared float slot plus another function's result in the given state without writing
 * anything, and prints itself as "gvN + (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultSum : IFunction {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultSum(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// Nesting composes arithmetic: with gv0 at 1 and gv1 at 2, an inner "gv1 + 1" makes "gv0 +
		/// (gv1 + 1)" yield 4.
		/// </summary>
		public float GetResultIn(State state) {
			return (_globalVariables[_globalVariableIndex] + _function.GetResultIn(state));
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " + (" + _function.ToString() + ")");
		}
	}
}
