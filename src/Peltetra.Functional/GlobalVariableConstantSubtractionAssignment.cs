/*
 * Lowers one slot of the shared array in place by a stored constant on each application, so two
 * applications subtract twice the constant.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableConstantSubtractionAssignment : IEffect {

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		public GlobalVariableConstantSubtractionAssignment(int globalVariableIndex, float constantValue, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
			_globalVariables = globalVariables;
		}

		public void ApplyTo(State state) {
			// Example: gv3 = 10 with constant 4 becomes 6, then 2. A negative constant raises the
			// slot instead.
			_globalVariables[_globalVariableIndex] -= _constantValue;
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " -= " + _constantValue;
		}

	}

}
