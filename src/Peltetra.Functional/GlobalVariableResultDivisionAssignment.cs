/*
 * Divides one shared float slot in place by another function's result, so the caller's array keeps
 * the quotient. It prints itself as "gvN /= (inner text)".
 */
namespace Peltetra.Functional {
	using Core;
	
	[System.Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableResultDivisionAssignment : IEffect {
		private readonly int _globalVariableIndex;
		private readonly IFunction _function;
		private readonly float[] _globalVariables;
		
		public GlobalVariableResultDivisionAssignment(int globalVariableIndex, IFunction function, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_function = function;
			_globalVariables = globalVariables;
		}

		/// <summary>
		/// A slot of 9 divided by a result of 3 becomes 3. A zero result stores infinity or NaN in
		/// the shared slot instead of throwing.
		/// </summary>
		public void ApplyTo(State state) {
			_globalVariables[_globalVariableIndex] /= _function.GetResultIn(state);
		}

		public override string ToString() {
			return ("gv" + _globalVariableIndex + " /= (" + _function.ToString() + ")");
		}
	}
}
