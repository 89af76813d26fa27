/*
 * Subtracts another function's result, evaluated in the given state, from one shared float slot in
 * place, and prints itself as "gvN -= (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultSubtractionAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultSubtractionAssignment(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The difference is stored in the caller's array, so a slot of 10 minus a result of 4
		/// leaves 6, visible to every object built on that array.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] -= _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " -= (" + _function.ToString() + ")");
		}
	}
}
