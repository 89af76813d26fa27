/*
 * Adds another function's result, evaluated in the given state, to one shared float slot in place,
 * and prints itself as "gvN += (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultSumAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultSumAssignment(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// The sum persists in the caller's array. A slot of 2 and a result of 3 leave 5, and
		/// applying again adds the result once more.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] += _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " += (" + _function.ToString() + ")");
		}
	}
}
