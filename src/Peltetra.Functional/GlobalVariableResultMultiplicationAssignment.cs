/*
 * Scales one shared float slot in place by another function's result in the given state, and
 * prints itself as "gvN *= (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultMultiplicationAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultMultiplicationAssignment(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The product is written back to the caller's array, so a slot of 3 and a result of 4
		/// leave 12, and a result of 0 sets the slot to 0.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] *= _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " *= (" + _function.ToString() + ")");
		}
	}
}
